/// <summary>
/// Decides which members, objects and types are written for a template.
/// </summary>
public interface IVisibilityManager
{
	bool IsVisible(object theObject, string memberName, TemplateType type);
	bool IsVisible(System.Type theObject, TemplateType type);
}
