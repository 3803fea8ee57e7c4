namespace LicenseProviderInterop
{
}
