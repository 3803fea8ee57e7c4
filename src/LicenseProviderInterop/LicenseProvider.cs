/*
 * Wraps a COM license provider in a managed class. The constructor creates the COM object by
 * ProgID, and each member forwards to it. Wrapper enums are converted to the library's enums by
 * numeric value, and integer results are converted to bool. The class also passes itself to
 * AttachClient as the callback, so the provider's notifications come back as .NET events. Dispose
 * releases the single COM reference and nulls it; after that, any further member call throws
 * NullReferenceException.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using LicenseProviderLib;

namespace LicenseProviderInterop
{
    public class LicenseProvider : IDisposable , ILicenseProviderCallback
    {
        public delegate void delOnLicenseServerLost();
        public delegate void delOnLicenseStateChanged(bool bOldState, bool bNewState);

        private ILicenseProvider2 m_LicenseProvider = null;

        public LicenseProvider()
        {
            // GetTypeFromProgID returns null for an unregistered ProgID, and
            // Activator.CreateInstance then throws ArgumentNullException, so construction fails
            // instead of leaving the field null.
            Type providerType = Type.GetTypeFromProgID("LicenseProvider.Provider");
             
            // The cast queries the COM object for ILicenseProvider2 by that interface's GUID, and
            // throws InvalidCastException if the object does not support it.
            m_LicenseProvider = (ILicenseProvider2)Activator.CreateInstance(providerType);
        }

        public bool AttachClient(string ClientName, enumDTMType DTMType, string DeviceDescription, string ProductKey, 
                                 string ClientVersion)
        {
            // Passing this gives the provider the wrapper as its callback, which is how the events
            // below get raised. The int result becomes true for any nonzero value, so 1 gives true
            // and 0 gives false.
            return Convert.ToBoolean
                (m_LicenseProvider.AttachClient(ClientName, (LicenseProviderLib.enumDTMType)DTMType, DeviceDescription, 
                                                 ProductKey, ClientVersion, this));
        }

        public bool AttachClient(string ClientName, enumDTMType DTMType, string FrameId, string DeviceDescription,
                                 string ProductKey, string ClientVersion)
        {
            // Same conversion as the overload above, with FrameId forwarded third to match the
            // interface's second AttachClient.
            return Convert.ToBoolean
                (m_LicenseProvider.AttachClient(ClientName, (LicenseProviderLib.enumDTMType)DTMType, FrameId, DeviceDescription,
                                                 ProductKey, ClientVersion, this));
        }

        public void DetachClient()
        {
            m_LicenseProvider.DetachClient();
        }

        public void GetLastError(out enumErrorCode ProviderErrorCode, out enumErrorCode ServerErrorCode)
        {
            
            LicenseProviderLib.enumErrorCode  ComProviderErrorCode = LicenseProviderLib.enumErrorCode.enumErrorCode_UnknownError;
            LicenseProviderLib.enumErrorCode  ComServerErrorCode = LicenseProviderLib.enumErrorCode.enumErrorCode_UnknownError;
            m_LicenseProvider.GetLastError(out ComProviderErrorCode, out ComServerErrorCode);
            // The casts keep the numeric code, so library code 0x05 becomes the wrapper's
            // AttachNotAccepted; both enums number their members identically.
            ProviderErrorCode = (enumErrorCode)ComProviderErrorCode;
            ServerErrorCode = (enumErrorCode)ComServerErrorCode;
        }

        public bool GetLicenseEntry(string FieldName, out string FieldValue)
        {
            return Convert.ToBoolean(m_LicenseProvider.GetLicenseEntry(FieldName, out FieldValue));
        }

        public bool IsModuleLicensed(enumModuleOperations Operation, string ProgId, string ModuleVersion)
        {
            // The operation is cast by value, so a combined mask such as Save | Print (0x0C)
            // reaches the provider unchanged.
            return Convert.ToBoolean(m_LicenseProvider.IsModuleLicensed((LicenseProviderLib.enumModuleOperations)Operation, ProgId, ModuleVersion));
        }

        public bool IsOperationLicensed(enumOperations Operation)
        {
            return Convert.ToBoolean(m_LicenseProvider.IsOperationLicensed((LicenseProviderLib.enumOperations)Operation));
        }

        public virtual bool IsLicensed
        {
            get
            {
                return Convert.ToBoolean(m_LicenseProvider.IsLicensed);
            }
        }

        public virtual int EvaluationPeriod
        {
            get
            {
                return m_LicenseProvider.EvaluationPeriod;
            }
        }

        public enumLicenseFeatureFlags LicenseFeatures
        {
            get
            {
                // FullLicense is zero, so it is the value when no other bit is set, and HasFlag
                // against it is true for every value.
                return (enumLicenseFeatureFlags)m_LicenseProvider.LicenseFeatures;
            }
        }

        public string LicenseServerName
        {
            set
            {
                m_LicenseProvider.LicenseServerName = value;
            }
            get
            {
                return m_LicenseProvider.LicenseServerName;
            }
        }

        public string ProviderVersion
        {
            get
            {
                return m_LicenseProvider.ProviderVersion;
            }
        }

        public string ServerVersion
        {
            get
            {
                return m_LicenseProvider.ServerVersion;
            }
        }

        public void Dispose()
        {
            if (m_LicenseProvider != null)
            {
                // Decrements the runtime callable wrapper's reference count so the COM object can
                // be freed without waiting for garbage collection. Nulling the field makes a
                // second Dispose do nothing.
                Marshal.ReleaseComObject(m_LicenseProvider);
                m_LicenseProvider = null;
            }
        }

        #region ILicenseProviderCallback Members

        public void OnLicenseServerLost()
        {
            // With no subscriber, the notification is dropped.
            if (OnLicenseServerLostEvent != null)
                OnLicenseServerLostEvent();
        }

        public void OnLicenseStateChanged(int OldState, int NewState)
        {
            // Example: OldState 0 and NewState 1 raise the event with (false, true).
            if (OnLicenseStateChangedEvent != null)
                OnLicenseStateChangedEvent(Convert.ToBoolean(OldState), Convert.ToBoolean(NewState));
        }

        public event delOnLicenseServerLost OnLicenseServerLostEvent;
        public event delOnLicenseStateChanged OnLicenseStateChangedEvent;

        #endregion
    }
}
