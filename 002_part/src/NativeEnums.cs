/// <summary>
/// Integer enums whose values match the Direct3D 11 input classification, message severity and
/// resource dimension constants, so they pass to native code unchanged.
/// </summary>
public enum InputClassification : int {
    PerVertexData = 0,
    PerInstanceData = 1,
}

internal enum ErrorSeverity : int {
    Corruption = 0,
    Error = 1,
    Warning = 2,
    Information = 3,
    Message = 4,
}

public enum TextureKind : int {
    Unknown = 0,
    Buffer = 1,
    Texture1D = 2,
    Texture2D = 3,
    Texture3D = 4,
}
