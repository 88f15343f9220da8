using System.Collections.Generic;
using System.Xml.Serialization;

namespace ManagerUtilities
{
	/// <summary>
	/// The errors and warnings of a utility call, serialised to XML by Serializer.
	/// </summary>
	public class ErrorInfo
	{
		[XmlElement("Error")]
		public List<ErrorItem> Errors = new List<ErrorItem>();

		public void AddError(string field, string message, ValidationErrorType type)
		{
			ErrorItem item = new ErrorItem();
			item.Field = field;
			item.Message = message;
			item.Type = type;
			Errors.Add(item);
		}

		/// <summary>
		/// True when any entry is an Error or Critical; warnings and information alone are no problem.
		/// </summary>
		public bool HasAnyProblems()
		{
			foreach (ErrorItem item in Errors)
			{
				if (item.Type == ValidationErrorType.Error || item.Type == ValidationErrorType.Critical)
					return true;
			}
			return false;
		}

		public void Clear()
		{
			Errors.Clear();
		}
	}

	public class ErrorItem
	{
		[XmlAttribute]
		public string Field;

		[XmlAttribute]
		public ValidationErrorType Type;

		[XmlText]
		public string Message;
	}
}
