using System;
using System.ComponentModel;

namespace Galdevia.ACM.PClient
{
    /// <summary>
    /// Description of an enum member, given as a text of the named holder type.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        public LocalizableDescriptionAttribute(string description, Type resourcesType) : base(description)
        {
        }
    }
}
