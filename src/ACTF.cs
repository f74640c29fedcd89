/// <summary>
/// Returns whenTrue if condition holds, otherwise whenFalse.
/// </summary>
public class ACTF {
    public static ushort __ACTF(bool condition, ushort whenTrue, ushort whenFalse) {
        return condition ? whenTrue : whenFalse;
    }
}
