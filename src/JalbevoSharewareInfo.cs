using System;
using System.Runtime.InteropServices;

namespace JcControl
{
    /// <summary>
    /// Licence and trial record, stored as one binary value by JalbevoShareware.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct JalbevoSharewareInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string Email;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string Code;
        public CheckValidUserResult CheckValidUserResult;
        public int TrialCount;
        public int ExpiredCount;
        // A DateTime field does not marshal under Mono, so the date is kept as ticks.
        private long _lastDateTicks;

        public DateTime LastDate
        {
            get { return new DateTime(_lastDateTicks); }
            set { _lastDateTicks = value.Ticks; }
        }

        public override string ToString()
        {
            return string.Format("Name: {0}, Email: {1}, Code: {2}, CheckValidUserResult: {3}, TrialCount: {4}, ExpiredCount: {5}, LastDate: {6}",
                Name, Email, Code, CheckValidUserResult, TrialCount, ExpiredCount, LastDate);
        }
    }

    /// <summary>
    /// The earlier layout of the record, without the trial fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct JalbevoSharewareInfo_Old
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string Email;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string Code;
        public CheckValidUserResult CheckValidUserResult;
    }
}
