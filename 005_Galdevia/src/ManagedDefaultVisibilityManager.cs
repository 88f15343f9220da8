/*
 * Implements IVisibilityManager with no filtering: every member, object property and type is
 * reported visible for any template.
 */
using System.Reflection;
using System.Collections;

public class ManagedDefaultVisibilityManager:IVisibilityManager
{
	public virtual bool IsVisible(MemberInfo member, TemplateType type)
	{
		return true;
	}
	public virtual bool IsVisible(object theObject, string memberName, TemplateType type)
	{
		return true;
	}
	public virtual bool IsVisible(System.Type theObject, TemplateType type)
	{
		return true;
	}
	public virtual ArrayList VisibleTemplates(System.Type theType)
	{
		// Returns a new empty list rather than null, so callers can iterate it without a check.
		return new ArrayList();
	}
}
