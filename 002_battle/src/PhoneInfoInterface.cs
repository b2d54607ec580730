/// <summary>
/// 手机信息接口
/// </summary>
public interface PhoneInfoInterface
{
    /// <summary>
    /// Every getter returns a string, including numeric details such as core count, memory and
    /// storage sizes, so callers must parse any value they need as a number.
    /// </summary>
    string GetPhoneDeviceIPAdress();

    string GetMacAddress(); /// Mac 地址

    string GetCarrier();

    string GetCurrentDeviceModel();

    string GetNetType();

    string GetSystemVersion();

    string GetCpuVersion();

    string GetCpuFrequence();

    string GetImei();

    string GetSdSize();

    /// <summary>
    /// ROM and SD card sizes come from separate total and available getters, all returned as text.
    /// </summary>
    string GetRomTotalSize();

    string GetAvailableRomMemroy();

    string GetAvailableSDCardMemory();

    string GetResolution();

    string GetNumCores();

    string GetBrandName();

    string GetTotalMemorySize();

    string GetCPU();

    string GetGPUType();

    string GetGPUFreq();

    string GetGPUCoreNum();

    string GetOpenGL_Renderer();

    string GetOpenGL_Vendor();

    string GetOpenGL_Version();

    string GetLinuxCore_Ver();

    string GetAvailMemory();

    string GetBaseBand();           //取手机基带
}
