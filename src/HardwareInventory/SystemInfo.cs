/*
 * Gathers host facts as text: the OS name, two WMI property reads, a drive's format and its total
 * and free size in whole gigabytes, the installed .NET Framework 4.5+ release, and this process's
 * memory use in megabytes. Each method stands alone, with no shared state and no required call
 * order. Every one catches any exception: most return "", the .NET check returns a table string,
 * and the memory read returns null, so callers must treat those values as "unknown".
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Management;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using Localization;

namespace HardwareInventory
{
    internal static class SystemInfo
    {
        /// <summary>
        /// 獲取系統類型
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetOSFullName()
        {
            try
            {
                // ComputerInfo comes from the Visual Basic runtime library; any failure while
                // building it or reading the name falls to the catch and yields "".
                ComputerInfo myComputerInfo = new ComputerInfo();
                return myComputerInfo.OSFullName;                
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 讀取管理類別執行個體的屬性
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadManagementClassProperty()
        {
            try
            {
                string strSystemVerison = "";
                using ManagementClass OSMC = new ManagementClass(StringTable.GetString(19074));
                using ManagementObjectCollection moc1 = OSMC.GetInstances();
                // Every instance is visited and each overwrites the result, so the last instance's
                // value wins; an empty collection leaves the initial "".
                foreach (ManagementObject mo in moc1)
                {
                    strSystemVerison = mo[StringTable.GetString(14666)].ToString();
                    mo.Dispose();
                }

                // An indexer value of null makes the ToString above throw, and the catch then returns "".
                return strSystemVerison;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 讀取查詢第一筆結果的屬性
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadFirstQueryProperty()
        {
            try
            {
                string strDeviceID = string.Empty;
                using ManagementObjectSearcher csSearcher = new ManagementObjectSearcher(StringTable.GetString(19120));
                using ManagementObjectCollection results = csSearcher.Get();
                // Only the first result is read, because of the break below; with no results the
                // method returns string.Empty.
                foreach (ManagementObject mo in results)
                {
                    strDeviceID = mo[StringTable.GetString(19182)].ToString();
                    mo.Dispose();
                    break;
                }

                return strDeviceID;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 獲取硬碟格式
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDriveFormat(string strDiskName)
        {
            try
            {
                string resVal = "";
                // The caller passes a bare drive name, and a table string is appended before
                // matching. Only this combined string is upper-cased, so DriveInfo.Name must
                // already be upper case to match.
                strDiskName = strDiskName + StringTable.GetString(19194);

                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                // The loop has no break, so if more than one drive matched, the last one would
                // win; with no match the result stays "". Reading DriveFormat on a drive that is
                // not ready throws, and the catch returns "".
                foreach (System.IO.DriveInfo div in drives)
                {
                    if (div.Name == strDiskName.ToUpper())
                    {
                        resVal = div.DriveFormat;
                    }
                }

                return resVal;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 獲取磁碟總空間(GB)
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDriveTotalSizeGb(string strDiskName)
        {
            try
            {
                long resVal = 0;
                strDiskName = strDiskName + StringTable.GetString(19194);

                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                foreach (System.IO.DriveInfo div in drives)
                {
                    if (div.Name == strDiskName.ToUpper())
                    {
                        // Integer division truncates at each step, so a drive of 500,107,862,016
                        // bytes gives 465 rather than 465.76; with no matching drive the result is
                        // "0", not "".
                        resVal = div.TotalSize / 1024 / 1024 / 1024;
                    }
                }

                return resVal.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 獲取磁碟剩餘空間(GB)
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDriveFreeSpaceGb(string strDiskName)
        {
            try
            {
                long resVal = 0;
                strDiskName = strDiskName + StringTable.GetString(19194);

                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                foreach (System.IO.DriveInfo div in drives)
                {
                    if (div.Name == strDiskName.ToUpper())
                    {
                        // TotalFreeSpace counts all free space on the volume, not only the space
                        // open to the current user. The integer division truncates as in the
                        // total-size method, and a drive under 1 GB free reports "0".
                        resVal = div.TotalFreeSpace / 1024 / 1024 / 1024;
                    }
                }

                return resVal.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 檢查.Net版本號
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDotNetVersion()
        {
            try
            {
                Int32 release;

                //開啟登錄
                using (RegistryKey Rkey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(StringTable.GetString(19202)))
                {
                    object tReleaseKeyValue = Rkey?.GetValue(StringTable.GetString(19308));
                    // Only a boxed int counts as a release number; a missing value or one of
                    // another type returns the same string as a release below every threshold.
                    if (tReleaseKeyValue is int)
                    {
                        release = (Int32)tReleaseKeyValue;
                    }
                    else
                    {
                        return StringTable.GetString(19326);
                    }

                    // The thresholds are checked from highest to lowest, so the first one met
                    // decides. For example, release 461814 fails 528040, passes 461808 and returns
                    // that entry.
                    if (release >= 528040) return StringTable.GetString(19394); //4.8
                    if (release >= 461808) return StringTable.GetString(19422); //4.7.2
                    if (release >= 461308) return StringTable.GetString(19436); //4.7.1
                    if (release >= 460798) return StringTable.GetString(19450); //4.7
                    if (release >= 394802) return StringTable.GetString(19460); //4.6.2
                    if (release >= 394254) return StringTable.GetString(19474); //4.6.1                                                                       
                    if (release >= 393295) return StringTable.GetString(19488); //4.6
                    if (release >= 379893) return StringTable.GetString(19498); //4.5.2
                    if (release >= 378675) return StringTable.GetString(19512); //4.5.1
                    if (release >= 378389) return StringTable.GetString(19526); //4.5
                    return StringTable.GetString(19326);
                }
            }
            catch (Exception)
            {
                // A failure while opening the key or reading the value returns a different table
                // string than "not found", so callers can tell the two cases apart.
                return StringTable.GetString(19536);
            }
        }           

        /// <summary>
        /// 取得記憶體用量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float? GetCurrentProcessMemoryMb()
        {
            try
            {
                using Process currentProcess = Process.GetCurrentProcess();
                // The counter instance is chosen by the process name alone, without the extension.
                string appNameInstances = currentProcess.ProcessName;
                using var temppcMemProcess = new PerformanceCounter(StringTable.GetString(19568), StringTable.GetString(19586), appNameInstances);
                // The first NextValue call on a new counter reads the current raw value, which is
                // divided by 1,048,576 to give megabytes; for example, 52,428,800 gives 50. A
                // missing category, counter or instance throws, and the method returns null.
                return temppcMemProcess.NextValue() / (1024 * 1024);
            }
            catch (Exception)
            {
                return null;
            }            
        }
    }
    
}
