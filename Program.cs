using System;
using System.Linq;

namespace WellaRio.NET_x64
{
    /// <summary>
    /// Sends the bytes given on the command line to the EasyPOD and prints its reply:
    /// <c>WellaRio.NET_x64.exe VID PID [byte ...]</c>, every value in hex.
    /// </summary>
    internal static class Program
    {
        internal static int Main(string[] args)
        {
            var pod = new EasyPODx64.MW_EasyPOD
            {
                VID = Convert.ToUInt32(args[0], 16),
                PID = Convert.ToUInt32(args[1], 16),
                ReadTimeOut = 1000,
                WriteTimeOut = 1000
            };
            byte[] data = args.Skip(2).Select(arg => Convert.ToByte(arg, 16)).ToArray();
            uint written = 0, read = 0;
            if (Failed("ConnectPOD", (int)EasyPODx64.ConnectPOD(ref pod, 0)))
                return 1;
            byte[] reply = new byte[pod.InputReportSize];
            if (Failed("ClearPODBuffer", (int)EasyPODx64.ClearPODBuffer(ref pod))
                || Failed("WriteData", EasyPODx64.WriteData(ref pod, data, (uint)data.Length, ref written))
                || Failed("ReadData", EasyPODx64.ReadData(ref pod, reply, (uint)reply.Length, ref read)))
            {
                EasyPODx64.DisconnectPOD(ref pod);
                return 1;
            }
            Console.WriteLine(BitConverter.ToString(reply, 0, (int)read));
            return Failed("DisconnectPOD", (int)EasyPODx64.DisconnectPOD(ref pod)) ? 1 : 0;
        }

        /// <summary>
        /// Prints "call failed: NAME", NAME being the EasyPODx64 constant of the code, unless the code is ERROR_SUCCESS.
        /// </summary>
        private static bool Failed(string call, int code)
        {
            if (code == EasyPODx64.ERROR_SUCCESS)
                return false;
            var constant = typeof(EasyPODx64).GetFields().FirstOrDefault(field => field.IsLiteral && (int)field.GetValue(null) == code);
            Console.WriteLine(call + " failed: " + (constant?.Name ?? code.ToString("X8")));
            return true;
        }
    }
}
