global using CfgVoIP;
global using CoreServices;
global using CoreServices.Parser;
global using CoreServices.Validation;
global using Galdevia.ACM.PClient;
global using Galdevia.OneXPortal.CoreServices;
global using OfficeServ.Services.CoreServicesInterface;
global using TemplateType = ManagedRecord.TemplateType;
