using Microsoft.Win32;
using 이미지무한생성기.Helper;

namespace 이미지무한생성기
{
    /// <summary>
    /// Reads the member server's address from HKEY_CLASSES_ROOT\{ApiHelper.ClassName}: its string
    /// values Method (e.g. http://) and Host (e.g. 127.0.0.1:8080) replace ApiHelper's defaults.
    /// </summary>
    public static class Module_Registry
    {
        public static void ClassesReadRegKey()
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(ApiHelper.ClassName))
            {
                if (key == null)
                    return;
                if (key.GetValue("Method") is string method)
                    ApiHelper.Method = method;
                if (key.GetValue("Host") is string host)
                    ApiHelper.Host = host;
            }
        }
    }
}
