/*
 * Declares the COM contract between the wrapper and the license provider. ILicenseProvider2 is
 * implemented by the provider object and carries calls outward. ILicenseProviderCallback is
 * implemented on the managed side and handed to AttachClient so the provider can call back in.
 * Each enumeration appears twice, plain and with a _Type suffix, with identical values; the
 * interface members use the plain ones. Because both interfaces are ComImport, the runtime uses
 * their GUIDs as interface IDs and their member order as the vtable layout, so reordering,
 * inserting or removing members changes which native slot each call reaches.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace LicenseProviderLib
{
    #region Enumeration definitions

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

    /// <summary>
    /// Holds the same names and values as enumPacketType above.
    /// </summary>
    public enum enumPacketType_Type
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

    public enum enumOperations
    {
        enumOperations_All = 0xFF,
        enumOperations_Online = 0x01,
        enumOperations_Save = 0x02,
        enumOperations_Print = 0x04
    };

    public enum enumOperations_Type
    {
        enumOperations_All = 0xFF, 
        enumOperations_Online = 0x01,
        enumOperations_Save = 0x02,
        enumOperations_Print = 0x04
    };

    public enum enumLicenseFeatureFlags
    {
        enumLicenseFeatureFlags_FullLicense = 0x00,
        enumLicenseFeatureFlags_OnlineLicense = 0x01,
        enumLicenseFeatureFlags_TestLicense = 0x02,
        enumLicenseFeatureFlags_DefaultLicense = 0x04,
        enumLicenseFeatureFlags_DemoLicense = 0x08,
    };

    public enum enumLicenseFeatureFlags_Type
    {
        enumLicenseFeatureFlags_FullLicense = 0x00,
        enumLicenseFeatureFlags_OnlineLicense = 0x01,
        enumLicenseFeatureFlags_TestLicense = 0x02,
        enumLicenseFeatureFlags_DefaultLicense = 0x04,
        enumLicenseFeatureFlags_DemoLicense = 0x08,
    };

    /// <summary>
    /// Unlike enumOperations, Save and Print sit at 0x04 and 0x08 here because Instantiate and
    /// WorkOnline take the lower bits, so values from the two operation enums are not
    /// interchangeable.
    /// </summary>
    public enum enumModuleOperations
    {
        enumModuleOperations_All = 0xFF,
        enumModuleOperations_Instantiate = 0x01,
        enumModuleOperations_WorkOnline = 0x02,
        enumModuleOperations_Save = 0x04,
        enumModuleOperations_Print = 0x08,
    };

    public enum enumModuleOperations_Type 
    {
        enumModuleOperations_All = 0xFF,
        enumModuleOperations_Instantiate = 0x01,
        enumModuleOperations_WorkOnline = 0x02,
        enumModuleOperations_Save = 0x04,
        enumModuleOperations_Print = 0x08,
    };

    public enum enumDTMType
    {
        enumDTMType_Unknown = 0x00,
        enumDTMType_Communication = 0x01,
        enumDTMType_Gateway = 0x02,
        enumDTMType_Device = 0x04,
        enumDTMType_Channel = 0x05,
        enumDTMType_Module = 0x06,
    };

    public enum enumDTMType_Type
    {
        enumDTMType_Unknown = 0x00,
        enumDTMType_Communication = 0x01,
        enumDTMType_Gateway = 0x02,
        enumDTMType_Device = 0x04,
        enumDTMType_Channel = 0x05,
        enumDTMType_Module = 0x06,
    };

    /// <summary>
    /// Sequential codes from 0x00 to 0x0c. The wrapper casts GetLastError's results into its own
    /// enumErrorCode, so both must keep this numbering.
    /// </summary>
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
        enumErrorCode_ModuleStatusNotAvailable = 0x0c,
    };

    public enum enumErrorCode_Type 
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
        enumErrorCode_ModuleStatusNotAvailable = 0x0c,
    };
    #endregion

    #region Interface definitions

    /// <summary>
    /// The managed class that implements this interface is exposed to COM through a COM-callable
    /// wrapper. FDual lets the provider call it either through the vtable or through IDispatch
    /// using the DispIds below.
    /// </summary>
    [ComImport, Guid("2E1A36D4-AE34-439F-BE80-F2D3C209C459")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface ILicenseProviderCallback
    {
        /// <summary>
        /// Both states are integers, which the wrapper reads as false for zero and true for any
        /// other value.
        /// </summary>
        [DispId(1)]
        void OnLicenseStateChanged([In] int OldState, [In] int NewState);

 
        /// <summary>
        /// Takes no arguments, and the wrapper turns it into OnLicenseServerLostEvent.
        /// </summary>
        [DispId(2)]
        void OnLicenseServerLost();
    }

    /// <summary>
    /// The provider's interface that the wrapper forwards every member to; integer results are
    /// flags, 0 for false and nonzero for true. The GUID is this library's own.
    /// </summary>
    [ComImport, Guid("72CD1560-0A6C-4041-8341-9A68695F2D11")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface ILicenseProvider2
    {
        /// <summary>
        /// Callback is the object the provider uses for notifications; the wrapper passes itself.
        /// </summary>
        [DispId(1)]
        int AttachClient([In] string ClientName, [In] enumDTMType DTMType, [In] string DeviceDescription,
                         [In] string ProductKey, [In] string ClientVersion, [In] ILicenseProviderCallback Callback);

        /// <summary>
        /// Same as the overload above with FrameId placed before DeviceDescription.
        /// </summary>
        [DispId(2)]
        int AttachClient([In] string ClientName, [In] enumDTMType DTMType, [In] string FrameId,
                         [In] string DeviceDescription, [In] string ProductKey, [In] string ClientVersion,
                         [In] ILicenseProviderCallback Callback);

        [DispId(3)]
        void DetachClient();

        /// <summary>
        /// Enum out parameters are marshalled as 32-bit integers, so the provider writes plain
        /// numeric codes here.
        /// </summary>
        [DispId(4)]
        void GetLastError(out enumErrorCode ProviderErrorCode, out enumErrorCode ServerErrorCode);

        /// <summary>
        /// FieldValue is marshalled as a BSTR out parameter and converted to a managed string on
        /// return.
        /// </summary>
        [DispId(5)]
        int GetLicenseEntry([In] string FieldName, out string FieldValue);

        [DispId(6)]
        int IsModuleLicensed([In] enumModuleOperations Operation, [In] string ProgId, [In] string ModuleVersion);

        [DispId(7)]
        int IsOperationLicensed([In] enumOperations Operation);

        /// <summary>
        /// An int rather than a bool; the wrapper reads any nonzero value as true.
        /// </summary>
        [DispId(8)]
        int IsLicensed { get; }

        [DispId(9)]
        int EvaluationPeriod { get; }

        /// <summary>
        /// Returned as the plain enum, and the wrapper recasts it to its [Flags] copy so callers
        /// can test individual bits.
        /// </summary>
        [DispId(10)]
        enumLicenseFeatureFlags LicenseFeatures { get; }

        /// <summary>
        /// The only writable property; its getter and setter share DispId 11 as a property get and
        /// put.
        /// </summary>
        [DispId(11)]
        string LicenseServerName { get; set; }

        [DispId(12)]
        string ProviderVersion { get; }

        [DispId(13)]
        string ServerVersion { get; }
    }

    #endregion
}
