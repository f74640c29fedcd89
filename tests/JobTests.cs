/*
 * Checks the block through Program.Cycle, comparing the DiagCode after each cycle and the output
 * flags after a run.
 */
using IEC.TC2_Standard.Types;
using static IEC.TC2_Standard.Types.__Types;
using Xunit;

public class JobTests {
    /// <summary>
    /// xUnit builds a new class instance per test, so each test starts from a freshly loaded block.
    /// </summary>
    readonly SF_EmergencyStop_V1_00 block = __Load<SF_EmergencyStop_V1_00>();

    public JobTests() => block.__coldstart();

    // Runs one cycle per line "Activate S_EStopIn S_StartReset S_AutoReset Reset"; the DiagCode after each.
    ushort[] Run(params string[] lines) => lines.Select(line => { Program.Cycle(block, line); return block.DiagCode; }).ToArray();

    [Fact]
    public void J1_ColdStartClearsEverything() {
        // The last line raises Reset, so the R_TRIG holds true values before the cold start.
        Run("1 1 1 0 0", "1 1 1 0 0", "1 1 1 1 1");
        block.__coldstart();
        // Each other instance field must equal its type's default, such as false or 0; the
        // R_TRIG's three flags are checked separately below.
        foreach (var field in typeof(SF_EmergencyStop_V1_00).GetFields().Where(field => !field.IsStatic && field.FieldType != typeof(R_TRIG)))
            Assert.Equal(Activator.CreateInstance(field.FieldType), field.GetValue(block));
        Assert.False(block.R_TRIG_Reset.CLK | block.R_TRIG_Reset.Q | block.R_TRIG_Reset.M);
    }

    [Fact]
    public void J2_Activation() {
        // With Activate 0, DiagCode stays 0 and Ready false even though S_EStopIn and S_StartReset
        // are 1.
        Assert.Equal(new ushort[] { 0x0000 }, Run("0 1 1 0 0"));
        Assert.False(block.Ready);
        Assert.Equal(new ushort[] { 0x8001 }, Run("1 0 0 0 0"));
        Assert.True(block.Ready);
        // Dropping Activate brings DiagCode back to 0 in that same cycle.
        Assert.Equal(new ushort[] { 0x8000, 0x0000 }, Run("1 1 1 0 0", "0 1 1 0 0"));
        Assert.False(block.Ready);
    }

    [Fact]
    public void J3_StartUpAndManualReset() {
        // S_StartReset is 0, so the code stays off 0x8000 until Reset turns 1 in the last line.
        Assert.Equal(new ushort[] { 0x8001, 0x8002, 0x8003, 0x8002, 0x8003, 0x8000 },
            Run("1 0 0 0 0", "1 0 0 0 0", "1 1 0 0 0", "1 0 0 0 0", "1 1 0 0 0", "1 1 0 0 1"));
        Assert.True(block.S_EStopOut);
        block.__coldstart();
        // With S_StartReset 1 no Reset is needed, giving 0x8001 then 0x8000.
        Assert.Equal(new ushort[] { 0x8001, 0x8000 }, Run("1 1 1 0 0", "1 1 1 0 0"));
        block.__coldstart();
        // S_EStopIn 0 with S_StartReset 1 gives 0x8004 in the second cycle, not 0x8002 as in the
        // first run.
        Assert.Equal(new ushort[] { 0x8001, 0x8004 }, Run("1 0 1 0 0", "1 0 1 0 0"));
    }

    [Fact]
    public void J4_EStopDemandAndRestart() {
        Assert.Equal(new ushort[] { 0x8001, 0x8000, 0x8004 }, Run("1 1 1 0 0", "1 1 1 0 0", "1 0 1 0 0"));
        Assert.False(block.S_EStopOut);
        Assert.Equal(new ushort[] { 0x8005, 0x8004, 0x8005, 0x8000 }, Run("1 1 1 0 0", "1 0 1 0 0", "1 1 1 0 0", "1 1 1 0 1"));
        // With S_AutoReset 1, S_EStopIn returning to 1 gives 0x8000 without Reset.
        Assert.Equal(new ushort[] { 0x8004, 0x8000 }, Run("1 0 1 1 0", "1 1 1 1 0"));
        Assert.Equal(new ushort[] { 0x8004, 0x8005, 0x8000 }, Run("1 0 1 0 0", "1 1 1 0 0", "1 1 1 1 0"));
    }

    [Fact]
    public void J5_ResetError() {
        // Reset held at 1 gives 0x8003, then 0xC001 with Error set.
        Assert.Equal(new ushort[] { 0x8001, 0x8002, 0x8003, 0xC001 }, Run("1 0 0 0 0", "1 0 0 0 0", "1 1 0 0 1", "1 1 0 0 1"));
        Assert.True(block.Error);
        Assert.Equal(new ushort[] { 0x8003, 0x8000, 0x8004, 0x8005, 0xC002 }, Run("1 1 0 0 0", "1 1 0 0 1", "1 0 0 0 1", "1 1 0 0 1", "1 1 0 0 1"));
        Assert.True(block.Error);
        Assert.False(block.S_EStopOut);
        // Releasing Reset clears Error, giving 0x8005.
        Assert.Equal(new ushort[] { 0x8005 }, Run("1 1 0 0 0"));
        Assert.False(block.Error);
    }

    [Fact]
    public void J6_TheStartPrintsOneLinePerCycle() {
        var output = new StringWriter();
        // ReadLine returns null after the third line, which ends Main's loop.
        Console.SetIn(new StringReader("1 0 0 0 0\n1 1 1 0 0\n0 1 0 0 0\n"));
        Console.SetOut(output);
        Program.Main();
        Assert.Equal(new[] {
            "Ready=True S_EStopOut=False Error=False DiagCode=16#8001",
            "Ready=True S_EStopOut=True Error=False DiagCode=16#8000",
            "Ready=False S_EStopOut=False Error=False DiagCode=16#0000" }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
