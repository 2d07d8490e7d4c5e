/*
 * Wraps the native EasyPOD.dll functions for P/Invoke with the stdcall convention. Each function
 * takes an MW_EasyPOD by reference, so the native side reads and can update the same struct
 * instance.
 */
using System.Runtime.InteropServices;

public static class EasyPOD
{
	[DllImport("EasyPOD.dll", CallingConvention = CallingConvention.StdCall)]
	public static extern uint ConnectPOD(ref MW_EasyPOD pEasyPOD, uint Index);

	[DllImport("EasyPOD.dll", CallingConvention = CallingConvention.StdCall)]
	public static extern uint WriteData(ref MW_EasyPOD pEasyPOD, byte[] lpBuffer, uint nNumberOfBytesToWrite, out uint lpNumberOfBytesWritten);

	[DllImport("EasyPOD.dll", CallingConvention = CallingConvention.StdCall)]
	public static extern uint ReadData(ref MW_EasyPOD pEasyPOD, byte[] lpBuffer, uint nNumberOfBytesToRead, out uint lpNumberOfBytesRead);

	[DllImport("EasyPOD.dll", CallingConvention = CallingConvention.StdCall)]
	public static extern uint DisconnectPOD(ref MW_EasyPOD pEasyPOD);

	[DllImport("EasyPOD.dll", CallingConvention = CallingConvention.StdCall)]
	public static extern uint ClearPODBuffer(ref MW_EasyPOD pEasyPOD);

	/// <summary>
	/// Structs default to sequential layout, so these eight uint fields marshal in declared order
	/// as 32 bytes.
	/// </summary>
	public struct MW_EasyPOD
	{
		public uint VID;
		public uint PID;
		public uint ReadTimeOut;
		public uint WriteTimeOut;
		public uint Handle;
		public uint FeatureReportSize;
		public uint InputReportSize;
		public uint OutputReportSize;
	}
}
