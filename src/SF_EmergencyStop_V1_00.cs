/*
 * Runs one scan cycle of an emergency-stop state machine. The cycle method copies the safety
 * inputs into internal snapshots and runs Reset through an R_TRIG instance. It then picks the next
 * InternalState word through chains of ACTF.__ACTF calls in the branch that matches the current
 * state. S_EStopOut, Error, Ready and DiagCode are all derived from the resulting state word,
 * which persists between calls in InternalState. __coldstart puts every instance field and the
 * trigger back to their initial values.
 */
using IEC.TC2_Standard.Types;
using static IEC.TC2_Standard.Types.__Types;

public class SF_EmergencyStop_V1_00 {
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool Activate;
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public ushort DiagCode;
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool Error;
    /// <summary>
    /// Snapshots of the S_ inputs taken at the start of each cycle, so every transition in that
    /// cycle tests the same input values.
    /// </summary>
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool InternalS_AutoReset;
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool InternalS_EStopIn;
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool InternalS_StartReset;
    /// <summary>
    /// Current state word; it is also copied to DiagCode, and its two top bits are tested for
    /// Error.
    /// </summary>
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public ushort InternalState;
    /// <summary>
    /// Scratch holder for the previous result: it passes one ACTF.__ACTF outcome into the next call
    /// of a chain, and before dispatch it holds the state left by the last cycle.
    /// </summary>
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public ushort InternalState1;
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool Q_R_TRIG_Reset;
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool Ready;
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool Reset;
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool S_AutoReset;
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool S_EStopIn;
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool S_EStopOut;
    [__FieldAttribute(FieldType.Variable, 0, 0, 0, false)]
    public bool S_StartReset;
    /// <summary>
    /// Edge detector fed from Reset each cycle; its Q is copied into Q_R_TRIG_Reset.
    /// </summary>
    [__FieldAttribute(FieldType.Instance, 0, 0, 0, false)]
    public R_TRIG R_TRIG_Reset;
    /// <summary>
    /// Shared static constants used as operands and state codes; __coldstart does not assign them.
    /// </summary>
    [__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
    public static bool __CONST_BOOL_0;
    [__FieldAttribute(FieldType.Constant, 1, 0, 0, false)]
    public static bool __CONST_BOOL_1;
    [__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
    public static bool __CONST_SAFEBOOL_0;
    [__FieldAttribute(FieldType.Constant, 0, 0, 0, false)]
    public static ushort __CONST_WORD_0;
    [__FieldAttribute(FieldType.Constant, 32768, 0, 0, false)]
    public static ushort __CONST_WORD_32768;
    [__FieldAttribute(FieldType.Constant, 32769, 0, 0, false)]
    public static ushort __CONST_WORD_32769;
    [__FieldAttribute(FieldType.Constant, 32770, 0, 0, false)]
    public static ushort __CONST_WORD_32770;
    [__FieldAttribute(FieldType.Constant, 32771, 0, 0, false)]
    public static ushort __CONST_WORD_32771;
    [__FieldAttribute(FieldType.Constant, 32772, 0, 0, false)]
    public static ushort __CONST_WORD_32772;
    [__FieldAttribute(FieldType.Constant, 32773, 0, 0, false)]
    public static ushort __CONST_WORD_32773;
    [__FieldAttribute(FieldType.Constant, 49152, 0, 0, false)]
    public static ushort __CONST_WORD_49152;
    [__FieldAttribute(FieldType.Constant, 49153, 0, 0, false)]
    public static ushort __CONST_WORD_49153;
    [__FieldAttribute(FieldType.Constant, 49154, 0, 0, false)]
    public static ushort __CONST_WORD_49154;
    /// <summary>
    /// Gives every instance field its false or zero constant and cold-starts R_TRIG_Reset; the
    /// static constants are left untouched.
    /// </summary>
    public void __coldstart() {
        Activate = __CONST_BOOL_0;
        DiagCode = __CONST_WORD_0;
        Error = __CONST_BOOL_0;
        InternalS_AutoReset = __CONST_BOOL_0;
        InternalS_EStopIn = __CONST_BOOL_0;
        InternalS_StartReset = __CONST_BOOL_0;
        InternalState = __CONST_WORD_0;
        InternalState1 = __CONST_WORD_0;
        Q_R_TRIG_Reset = __CONST_BOOL_0;
        Ready = __CONST_BOOL_0;
        Reset = __CONST_BOOL_0;
        S_AutoReset = __CONST_SAFEBOOL_0;
        S_EStopIn = __CONST_SAFEBOOL_0;
        S_EStopOut = __CONST_SAFEBOOL_0;
        S_StartReset = __CONST_SAFEBOOL_0;
        R_TRIG_Reset.__coldstart();
    }
    /// <summary>
    /// Reads Activate, Reset and the S_ inputs from fields set before the call, and leaves its
    /// results in the output fields.
    /// </summary>
    public void __SF_EmergencyStop_V1_00() {
        // Inputs are latched first so that later steps read one consistent set.
        InternalS_EStopIn = S_EStopIn;
        InternalS_StartReset = S_StartReset;
        InternalS_AutoReset = S_AutoReset;
        R_TRIG_Reset.CLK = Reset;
        SF_EmergencyStop_V1_00 self = this;
        R_TRIG trigger = R_TRIG_Reset;
        R_TRIG_Reset.__R_TRIG();
        self.Q_R_TRIG_Reset = trigger.Q;
        // Activate chooses between the state left by the last cycle and __CONST_WORD_0, and this
        // happens before dispatch, so the branch below runs on that outcome.
        InternalState1 = InternalState;
        InternalState = ACTF.__ACTF(Activate, InternalState1, __CONST_WORD_0);
        // Only one branch runs per call, and a state word that matches no branch is left as the
        // line above set it.
        if (__CONST_WORD_0 == InternalState) {
            InternalState = ACTF.__ACTF(Activate, __CONST_WORD_32769, __CONST_WORD_0);
        } else if (__CONST_WORD_32769 == InternalState) {
            // Three chained calls: each later call gets the earlier result through InternalState1,
            // so their order decides which condition has the last say.
            InternalState = ACTF.__ACTF(InternalS_EStopIn & InternalS_StartReset, __CONST_WORD_32768, __CONST_WORD_32769);
            InternalState1 = InternalState;
            InternalState = ACTF.__ACTF(InternalS_StartReset & !InternalS_EStopIn, __CONST_WORD_32772, InternalState1);
            InternalState1 = InternalState;
            InternalState = ACTF.__ACTF(InternalS_StartReset, InternalState1, __CONST_WORD_32770);
        } else if (__CONST_WORD_32770 == InternalState) {
            InternalState = ACTF.__ACTF(InternalS_EStopIn, __CONST_WORD_32771, __CONST_WORD_32770);
        } else if (__CONST_WORD_32771 == InternalState) {
            // Reset & !Q_R_TRIG_Reset is true when Reset is high on a cycle where the trigger
            // reports no edge, for example a Reset already held when this state is reached; that
            // case is paired with __CONST_WORD_49153.
            InternalState = ACTF.__ACTF(Q_R_TRIG_Reset, __CONST_WORD_32768, __CONST_WORD_32771);
            InternalState1 = InternalState;
            InternalState = ACTF.__ACTF(InternalS_EStopIn, InternalState1, __CONST_WORD_32770);
            InternalState1 = InternalState;
            InternalState = ACTF.__ACTF(Reset & !Q_R_TRIG_Reset, __CONST_WORD_49153, InternalState1);
        } else if (__CONST_WORD_49153 == InternalState) {
            // The two candidates are staying in __CONST_WORD_49153 or going back to
            // __CONST_WORD_32771, chosen by Reset.
            InternalState = ACTF.__ACTF(Reset, __CONST_WORD_49153, __CONST_WORD_32771);
        } else if (__CONST_WORD_32772 == InternalState) {
            // The two conditions in this branch differ only in the AutoReset snapshot, so at most
            // one of them holds on any cycle.
            InternalState = ACTF.__ACTF(InternalS_EStopIn & InternalS_AutoReset, __CONST_WORD_32768, __CONST_WORD_32772);
            InternalState1 = InternalState;
            InternalState = ACTF.__ACTF(InternalS_EStopIn & !InternalS_AutoReset, __CONST_WORD_32773, InternalState1);
        } else if (__CONST_WORD_32773 == InternalState) {
            // The condition paired with __CONST_WORD_32768 accepts either a Reset edge or the
            // AutoReset snapshot.
            InternalState = ACTF.__ACTF(Q_R_TRIG_Reset | InternalS_AutoReset, __CONST_WORD_32768, __CONST_WORD_32773);
            InternalState1 = InternalState;
            InternalState = ACTF.__ACTF(InternalS_EStopIn, InternalState1, __CONST_WORD_32772);
            InternalState1 = InternalState;
            InternalState = ACTF.__ACTF(Reset & !Q_R_TRIG_Reset, __CONST_WORD_49154, InternalState1);
        } else if (__CONST_WORD_49154 == InternalState) {
            // Mirrors the __CONST_WORD_49153 branch, with __CONST_WORD_32773 as the other
            // candidate.
            InternalState = ACTF.__ACTF(Reset, __CONST_WORD_49154, __CONST_WORD_32773);
        } else if (__CONST_WORD_32768 == InternalState) {
            // Decided only by the EStopIn snapshot, against __CONST_WORD_32772.
            InternalState = ACTF.__ACTF(InternalS_EStopIn, __CONST_WORD_32768, __CONST_WORD_32772);
        }
        // == binds tighter than ^, so Ready is (InternalState == __CONST_WORD_0) XOR
        // Main.__CONST_BOOL_1, and its sense depends on that constant.
        Ready = InternalState == __CONST_WORD_0 ^ Main.__CONST_BOOL_1;
        S_EStopOut = InternalState == __CONST_WORD_32768;
        // Tests both top bits: a state of 49153 gives 49153 & 49152 = 49152 and sets Error, while
        // 32771 gives 32768 and clears it.
        Error = (InternalState & __CONST_WORD_49152) == __CONST_WORD_49152;
        // DiagCode exposes the raw state word, so state codes double as diagnostic codes.
        DiagCode = InternalState;
    }
}
