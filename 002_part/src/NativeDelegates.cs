/// <summary>
/// Callback types: two take a pair of arguments and return ajb, and one takes a render context and
/// VBO parameters.
/// </summary>
internal delegate ajb TransformHandler(dv first, dv second);

internal delegate ajb ShaderCallbackB(yx first, yx second);

internal delegate void VbbHandler(devDept.Graphics.RenderContextBase context, devDept.Graphics.VBOParams parameters);
