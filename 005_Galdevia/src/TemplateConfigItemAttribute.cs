using System;

/// <summary>
/// Marks a record class or property as shown for the given templates (flags of TemplateType).
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
public class TemplateConfigItemAttribute : Attribute
{
	private TemplateType _templates;

	public TemplateConfigItemAttribute(TemplateType templates)
	{
		_templates = templates;
	}

	public bool IsVisibleForTemplate(TemplateType type)
	{
		return (_templates & type) != 0;
	}
}
