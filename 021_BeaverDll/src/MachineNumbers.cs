namespace BeaverDll
{
    /// <summary>
    /// The component types that the component selection offers, one public static field a type
    /// number, read by reflection. The type numbers are not part of this code base, so the class
    /// holds none and the selection offers no fixed types until they are filled in.
    /// </summary>
    public static class MachineNumbers
    {
    }
}
