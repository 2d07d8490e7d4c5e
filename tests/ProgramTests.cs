/*
 * Runs Program.Main in process and checks its exit code and console output for four cases: an echo
 * round trip, an unmatched PID, a send with no bytes, and bytes left over from an earlier
 * connection.
 */
using System;
using System.IO;
using WellaRio.NET_x64;
using Xunit;

/// <summary>
/// Runs Program.Main in process on the stand-in device of stubs/, whose VID is 1234 and PID AB.
/// </summary>
public class ProgramTests
{
    public ProgramTests()
    {
        Environment.SetEnvironmentVariable("EASYPOD_VID", "1234");
        Environment.SetEnvironmentVariable("EASYPOD_PID", "00AB");
    }

    private static (int, string) Run(params string[] args)
    {
        var output = new StringWriter();
        // Console.SetOut replaces the process-wide writer and is never restored, so each run reads
        // only what it printed into its own writer.
        Console.SetOut(output);
        int code = Program.Main(args);
        return (code, output.ToString().Trim());
    }

    [Fact]
    public void SentBytesComeBack() =>
        Assert.Equal((0, "01-02-FF"), Run("1234", "AB", "01", "02", "FF"));

    [Fact]
    public void WrongPidIsNotFound() =>
        Assert.Equal((1, "ConnectPOD failed: CANNOT_FINDE_THE_DEVICE_SPECIFIED"), Run("1234", "AC", "01"));

    [Fact]
    public void NoBytesTimesOutOnRead() =>
        Assert.Equal((1, "ReadData failed: CALL_READ_DATA_TIMEOUT"), Run("1234", "AB"));

    [Fact]
    public void BytesLeftByEarlierConnectionAreCleared()
    {
        var pod = new EasyPODx64.MW_EasyPOD { VID = 0x1234, PID = 0xAB };
        uint written = 0;
        EasyPODx64.ConnectPOD(ref pod, 0);
        EasyPODx64.WriteData(ref pod, new byte[] { 0xEE }, 1, ref written);
        EasyPODx64.DisconnectPOD(ref pod);
        // The 0xEE written on a connection that closed without reading must not show up, so the
        // only expected output is the single byte sent in this run.
        Assert.Equal((0, "01"), Run("1234", "AB", "01"));
    }
}
