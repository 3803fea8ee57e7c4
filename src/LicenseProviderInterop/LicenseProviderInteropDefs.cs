/*
 * Declares the wrapper's own copies of the COM library's enumerations, with the same member names
 * and values, so LicenseProvider can convert each one by a plain numeric cast. The three [Flags]
 * enums are bit masks that can be combined; the DTM type, error code and packet type enums hold
 * single values.
 */
using System;

namespace LicenseProviderInterop
{
    [Flags]
    public enum enumLicenseFeatureFlags
    {
        /// <summary>
        /// FullLicense is zero, so it is the value with no other bit set, and HasFlag against it is
        /// true for every value.
        /// </summary>
        enumLicenseFeatureFlags_FullLicense = 0x00,
        enumLicenseFeatureFlags_OnlineLicense = 0x01,
        enumLicenseFeatureFlags_TestLicense = 0x02,
        enumLicenseFeatureFlags_DefaultLicense = 0x04,
        enumLicenseFeatureFlags_DemoLicense = 0x08,
    }

    [Flags]
    public enum enumOperations
    {   enumOperations_All = 0xFF,
        enumOperations_Online = 0x01,
        enumOperations_Save = 0x02,
        enumOperations_Print = 0x04,
    };

    [Flags]
    public enum enumModuleOperations   
    {
        enumModuleOperations_All = 0xFF, 
        enumModuleOperations_Instantiate = 0x01,
        enumModuleOperations_WorkOnline = 0x02,
        enumModuleOperations_Save = 0x04,
        enumModuleOperations_Print = 0x08
    };

    public enum enumDTMType
    {
        enumDTMType_Unknown = 0x00, 
        enumDTMType_Communication = 0x01,
        enumDTMType_Gateway = 0x02,
        enumDTMType_Device = 0x04,
        /// <summary>
        /// Channel's 0x05 has the same bits as Device | Communication, so these values are compared
        /// for equality, not as masks.
        /// </summary>
        enumDTMType_Channel = 0x05,
        enumDTMType_Module = 0x06,
    };

    public enum enumErrorCode 
    {
        enumErrorCode_NoErrors = 0x00,
        enumErrorCode_UnknownError = 0x01,
        enumErrorCode_CannotStartServer = 0x02,
        enumErrorCode_CannotSendDataToServer = 0x03,
        enumErrorCode_WrongDataReceived = 0x04,
        enumErrorCode_AttachNotAccepted = 0x05,
        enumErrorCode_LastErrorNotAvailable = 0x06,
        enumErrorCode_DetachNotAccepted = 0x07,
        enumErrorCode_OperationStatusNotAvailable = 0x08,
        enumErrorCode_UnknownLicensingState = 0x09,
        enumErrorCode_ClientWasNotAttached = 0x0a,
        enumErrorCode_LicenseEntryNotAvailable = 0x0b,
        enumErrorCode_ModuleStatusNotAvailable = 0x0c
    };
    
    public enum enumPacketType
    {
        enumPacketType_ConnectRequest = 0x00,
        enumPacketType_DisconnectRequest = 0x01,
        enumPacketType_IsOperationLicensed = 0x02,
        enumPacketType_IsModuleLicensed = 0x03,
        enumPacketType_GetLicenseEntry = 0x04,
        enumPacketType_OnOperationLicensed = 0x05,
        enumPacketType_OnLicenseStateChanged = 0x06,
        enumPacketType_OnGetLiceseEntry = 0x07,
        enumPacketType_OnModuleLicensed = 0x08,
    };
}
