/*
 * Declares the managed bindings to a native HID device library. Every exported call takes an
 * MW_EasyPOD by reference, so the library can read the caller's VID, PID and timeouts and also
 * write back into that same instance. A caller fills VID and PID, calls ConnectPOD, exchanges
 * bytes with WriteData and ReadData on the same struct, and ends with DisconnectPOD. The constants
 * name the codes these calls return.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;

namespace WellaRio.NET_x64
{
    [StandardModule]
    internal static class EasyPODx64
    {
        public const int ERROR_SUCCESS = 0;
        /// <summary>
        /// These codes are USER_DEFINE_ERROR (0xE0000000) plus an offset, so each following code is
        /// one higher; for example, DELETE_INPUT_QUEUE_FAIL is 0xE000000B.
        /// </summary>
        public const int USER_DEFINE_ERROR = -536870912;
        public const int INSUFFICIENT_MOMORY_AVAILABLE = -536870911;
        public const int HIDD_GETATTRIBUTES_FAIL = -536870910;
        public const int CANNOT_FINDE_THE_DEVICE_SPECIFIED = -536870909;
        public const int SEND_DEVICE_CHECKCODE_FAIL = -536870908;
        public const int GET_DEVICE_CHECKCODE_FAIL = -536870907;
        public const int CHECK_DEVICE_CHECKCODE_FAIL = -536870906;
        public const int CALL_WRITE_DATA_TIMEOUT = -536870905;
        public const int CALL_READ_DATA_TIMEOUT = -536870904;
        public const int ALLOCATE_DEVICE_QUEUE_FAIL = -536870903;
        public const int GET_INPUT_REPORT_SIZE_FAIL = -536870902;
        public const int DELETE_INPUT_QUEUE_FAIL = -536870901;

        /// <summary>
        /// Pack = 1 removes padding so the layout must match the native struct field for field: the
        /// four uints take bytes 0–15, Handle takes 16–23 on x64, and the report sizes take 24–35.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MW_EasyPOD
        {
            public uint VID;
            public uint PID;
            public uint ReadTimeOut;
            public uint WriteTimeOut;
            /// <summary>
            /// The library can write into this struct, so callers must pass the same instance from
            /// ConnectPOD through DisconnectPOD to keep Handle and the report sizes the connection
            /// relies on.
            /// </summary>
            public IntPtr Handle;
            public uint FeatureReportSize;
            public uint InputReportSize;
            public uint OutputReportSize;
        }

        /// <summary>
        /// ConnectPOD, DisconnectPOD and ClearPODBuffer return uint while the codes are int, so
        /// comparing them needs an unchecked cast. For example, a return of 0xE0000003 equals
        /// (uint)CANNOT_FINDE_THE_DEVICE_SPECIFIED but not the int constant itself.
        /// </summary>
        [DllImport("EasyPODx64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint ConnectPOD(ref MW_EasyPOD m_EasyPod, int Index);

        [DllImport("EasyPODx64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint DisconnectPOD(ref MW_EasyPOD m_EasyPod);

        [DllImport("EasyPODx64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern uint ClearPODBuffer(ref MW_EasyPOD m_EasyPod);

        /// <summary>
        /// WriteData and ReadData return int, so their results compare directly with the constants.
        /// The count is passed by ref so the library can report how many bytes it transferred.
        /// </summary>
        [DllImport("EasyPODx64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int WriteData(
            ref MW_EasyPOD m_EasyPod,
            byte[] OutBuffer,
            uint nNumberOfBytesToWrite,
            ref uint lpNumberOfBytesWritten
        );

        /// <summary>
        /// A byte array is marshaled as a pointer to its own data, so the bytes read land in the
        /// caller's InBuffer, which must hold at least nNumberOfBytesToRead bytes.
        /// </summary>
        [DllImport("EasyPODx64.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ReadData(
            ref MW_EasyPOD m_EasyPod,
            byte[] InBuffer,
            uint nNumberOfBytesToRead,
            ref uint lpNumberOfBytesRead
        );
    }
}
