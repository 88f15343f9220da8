using System.Reflection;
using System.Collections;
using System.Runtime.InteropServices;

namespace ManagerUtilities
{
	internal class DeleteRecordManager
	{
		private BitArray _bitArray;
		public DeleteRecordManager([MarshalAs(UnmanagedType.U1)] bool bDeleteAll)
		{
			// The default size gives one bit per record type, indexed by the enum value.
			_bitArray = new BitArray();
			if (bDeleteAll) 
			{
				// Delete-all starts with every bit set; AddRecord can then clear single types.
				_bitArray.Reset(true);
			}
		}

		public void AddRecord(ManagedRecord.ManagedRecordType r, [MarshalAs(UnmanagedType.U1)] bool deleteOn)
		{
			_bitArray.SetBit((int)r, deleteOn);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool CanDeleteRecordType(ManagedRecord.ManagedRecordType type, ArrayList templateTypesMerged)
		{
			bool deleteRecord = _bitArray.GetBit((int)type);

			// Profiles, system and unit records are never deletable, whatever their bit says.
			switch (type)
			{
				case ManagedRecord.ManagedRecordType.mRecordTimeProfile:
				case ManagedRecord.ManagedRecordType.mRecordFirewallProfile:
				case ManagedRecord.ManagedRecordType.mRecordSystem:
				case ManagedRecord.ManagedRecordType.mRecordUnit:
					deleteRecord = false;
					break;
				default:
					// Short codes and incoming call routes keep their bit as set;
					// CanDeleteShortCode and CanDeleteICR judge them.
					if (deleteRecord && type != ManagedRecord.ManagedRecordType.mRecordShortCode
						&& type != ManagedRecord.ManagedRecordType.mRecordInCallRoute)
					{
						ManagedTemplateVisibilityManager visibilityManager = new ManagedTemplateVisibilityManager();

						//Find the type
						System.Type[] assemblyTypes = System.Reflection.Assembly.GetAssembly(typeof(ManagedCfgSystem)).GetExportedTypes();
						System.Type t = null;
						// If no exported class carries a matching RecordTypeAttribute, t is left
						// as the last type scanned.
						for(int i=0; i<assemblyTypes.Length; i++)
						{
							t = assemblyTypes[i];
							if (t.IsClass == true)
							{
								RecordTypeAttribute[] customAttributes = (RecordTypeAttribute[])t.GetCustomAttributes(typeof(RecordTypeAttribute), false);
								if (customAttributes.Length > 0 && customAttributes[0].GetRecordType() == (int)type)
								{
									break;
								}
							}
						}

						ArrayList recordTemplateTypes = visibilityManager.VisibleTemplates(t);

						//If there are no templates to see there is no need or way to check
						deleteRecord = true;
						if (0 < recordTemplateTypes.Count)
						{
							for(int i=0; i<recordTemplateTypes.Count; i++)
							{
								// Every template that can show this record must have been merged,
								// otherwise the record stays.
								if (!templateTypesMerged.Contains(recordTemplateTypes[i]))
								{
									deleteRecord = false;
									break;
								}
							}
						}
					
				
						break;
					}
				break;
			}
			
			return deleteRecord;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool CanDeleteShortCode(string code, ArrayList templateTypesMerged)
		{
			//Autoattendant short codes
			bool deleteRecord = false;

			//Not 100% perfect, *8 also exists but only if you configure it (and 99% is fixed *88* too)
			if (code.Length > 3)
			{
				// *81 to *84 belong to auto attendants; every other code needs the hardware
				// template.
				if (((code.Substring(0, 3) == "*81") || (code.Substring(0, 3) == "*82")) || (code.Substring(0, 3) == "*83")
                    || (code.Substring(0, 3) == "*84"))
				{
					//Need templateTypesMerged to contain auto attendant
					if (templateTypesMerged.Contains(TemplateType.PIMAutoAttendant))
					{
						deleteRecord = true;
					}
				}
				else if (templateTypesMerged.Contains(TemplateType.PIMHardware))
				{
					deleteRecord = true;
				}
			}
			else if (templateTypesMerged.Contains(TemplateType.PIMHardware))
			{
				deleteRecord = true;
			}

			return deleteRecord;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool CanDeleteICR(string destination, ArrayList templateTypesMerged)
		{
			bool deleteRecord = false;
		
			//AA's are indicated by a destination of AA:Name (external AA's as imported with CSVs aren't imported by name, but as AA10 and so on > so they are configuration short codes)
			//We can't assume it was an AA, so instead we make it so it wouldn't be excluded 
			if ((destination.Length > 2) && (destination.Substring(0, 2) == "AA"))
			{
				if (templateTypesMerged.Contains(TemplateType.PIMAutoAttendant))
				{
					deleteRecord = true;
				}
			}
			else
			{
				//Hunt groups are done by URIs & profiles too, but this works for now...
				if (templateTypesMerged.Contains(TemplateType.PIMUser))
				{
					deleteRecord = true;
				}
			}

			return deleteRecord;
		}
	}
}
