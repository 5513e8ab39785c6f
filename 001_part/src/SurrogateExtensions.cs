/// <summary>
/// Extension methods wrap Teigha handle and 3D point values in their matching serialization
/// surrogates, constructing a new surrogate on every call.
/// </summary>
static class SurrogateExtensions {
    public static devDept.Serialization.Teigha.Core.OdDbHandleSurrogate ToSurrogate(this Teigha.Core.OdDbHandle e) {
        return new devDept.Serialization.Teigha.Core.OdDbHandleSurrogate(e);
    }
    /// <summary>
    /// Overload resolution on the extended type picks between the two ToSurrogate methods.
    /// </summary>
    public static devDept.Serialization.Teigha.Core.OdGePoint3dSurrogate ToSurrogate(this Teigha.Core.OdGePoint3d e) {
        return new devDept.Serialization.Teigha.Core.OdGePoint3dSurrogate(e);
    }
}
