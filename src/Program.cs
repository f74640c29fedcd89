/*
 * Loads and cold-starts one block, then passes each standard-input line to Cycle, which sets the
 * five inputs, runs the block once and formats its outputs.
 */
using static IEC.TC2_Standard.Types.__Types;

// The PLC task: one cycle of the block per input line "Activate S_EStopIn S_StartReset S_AutoReset Reset" (0 or 1).
public static class Program {
    public static void Main() {
        // __Load assigns the constants before building the block; the same instance serves every
        // line, so state carries across cycles.
        SF_EmergencyStop_V1_00 block = __Load<SF_EmergencyStop_V1_00>();
        block.__coldstart();
        while (Console.ReadLine() is string line)
            Console.WriteLine(Cycle(block, line));
    }

    public static string Cycle(SF_EmergencyStop_V1_00 block, string line) {
        // Fewer than five tokens throws IndexOutOfRangeException; any token other than "1" reads
        // as false.
        string[] inputs = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        block.Activate = inputs[0] == "1";
        block.S_EStopIn = inputs[1] == "1";
        block.S_StartReset = inputs[2] == "1";
        block.S_AutoReset = inputs[3] == "1";
        block.Reset = inputs[4] == "1";
        block.__SF_EmergencyStop_V1_00();
        return $"Ready={block.Ready} S_EStopOut={block.S_EStopOut} Error={block.Error} DiagCode=16#{block.DiagCode:X4}";
    }
}
