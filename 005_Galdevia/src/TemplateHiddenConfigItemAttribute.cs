using System;

/// <summary>
/// Marks a property as hidden for the given templates (flags of TemplateType).
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
public class TemplateHiddenConfigItemAttribute : Attribute
{
	private TemplateType _templates;

	public TemplateHiddenConfigItemAttribute(TemplateType templates)
	{
		_templates = templates;
	}

	public bool IsHiddenForTemplate(TemplateType type)
	{
		return (_templates & type) != 0;
	}
}
