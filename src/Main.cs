/*
 * Holds one static bool constant, which __Load sets to true from its attribute value 1.
 */
using static IEC.TC2_Standard.Types.__Types;

public class Main {
    [__FieldAttribute(FieldType.Constant, 1, 0, 0, false)]
    public static bool __CONST_BOOL_1;
}
