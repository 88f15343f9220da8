using System.Collections;
using System.Reflection;

/// <summary>
/// Decides which members, objects and types are written for a template.
/// </summary>
public interface IVisibilityManager
{
	bool IsVisible(MemberInfo member, TemplateType type);
	bool IsVisible(object theObject, string memberName, TemplateType type);
	bool IsVisible(System.Type theObject, TemplateType type);
	ArrayList VisibleTemplates(System.Type theType);
}
