/*
 * Decides visibility from attributes. A member is shown for a template when its
 * TemplateConfigItemAttribute allows it, hidden when its TemplateHiddenConfigItemAttribute hides
 * it, and otherwise shown only if it is a property; TEMPLATE_NONE shows everything. The public
 * overloads check for nulls and then route to IsMemberVisible.
 */
using System;
using System.Reflection;
using System.Collections;


public class ManagedTemplateVisibilityManager:IVisibilityManager
{
	public virtual bool IsVisible(MemberInfo member, TemplateType type)
	{
		ThrowIfNull(member);
		return IsMemberVisible(member, type);
	}
	public virtual bool IsVisible(object theObject, string memberName, TemplateType type)
	{
		try
		{
			ThrowIfNull(theObject, memberName);
		}
		catch(Exception)
		{
			// A null object or name counts as visible instead of throwing, unlike the other
			// overloads.
			return true;
		}
		
		PropertyInfo member = theObject.GetType().GetProperty(memberName);
		
		// A name with no matching property on the object is treated as visible.
		if (member != null)
		{
			return IsMemberVisible(member, type);
		}
		else return true;
	}
	public virtual bool IsVisible(System.Type theObject, TemplateType type)
	{
		ThrowIfNull(theObject);
		// A Type is itself a MemberInfo, so class-level attributes are checked. Its MemberType is
		// not Property, so a type is visible only when an allowing attribute says so.
		return IsMemberVisible((MemberInfo)theObject, type);
	}
	public virtual ArrayList VisibleTemplates(System.Type theType)
	{
		ArrayList items = new ArrayList();
		Array values = Enum.GetValues(typeof(TemplateType));
		for (int i=0; i<values.Length; i++)
		{
			TemplateType type = (TemplateType)values.GetValue(i);
			// TEMPLATE_NONE is left out because IsMemberVisible returns true for it
			// unconditionally.
			if (type != TemplateType.TEMPLATE_NONE && IsVisible(theType, type))
			{
				items.Add(type);
			}
		}
		return items;
	}
	
	// throws ArgumentNullException if the list is null or contains a null entry
	private static void ThrowIfNull(params object[] args)
	{
		if (args == null)
		{
			throw new ArgumentNullException();
		}
		for (int i = 0; i<args.Length;i++)
		{
			if (args[i] == null)
			{
				throw new ArgumentNullException();
			}
		}
	}
	private static bool IsMemberVisible(MemberInfo theMember, TemplateType type)
	{
		if (type == TemplateType.TEMPLATE_NONE)
		{
			// none can display everything
			return true;
		}
		else
		{
			// see if the member has TemplateConfigItemAttribute
			TemplateConfigItemAttribute[] attributes = 
				(TemplateConfigItemAttribute[])theMember.GetCustomAttributes(
				typeof(TemplateConfigItemAttribute), false);
			// Only a single attribute is considered; with zero or several, this allow check is
			// skipped.
			if (attributes.Length == 1)
			{
				if (attributes[0].IsVisibleForTemplate(type))
				{
					return true;
				}
			}
		
			// see if the member has TemplateHiddenConfigItemAttribute
			TemplateHiddenConfigItemAttribute[] hiddenItems = 
				(TemplateHiddenConfigItemAttribute[])theMember.GetCustomAttributes(
					typeof(TemplateHiddenConfigItemAttribute), false);
			
			// Reached only when no allowing attribute matched, so an allow takes precedence over a
			// hide for the same template.
			if (hiddenItems.Length == 1)
			{
				if (hiddenItems[0].IsHiddenForTemplate(type))
				{
					return false;
				}
			}
		
			// Otherwise only properties are visible.
			return (theMember.MemberType == MemberTypes.Property) ? true : false;
		}
	}
}
