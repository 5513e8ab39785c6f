namespace EyeshotExtensions
{
  using devDept.Eyeshot;
  using devDept.Serialization;
  using devDept.Geometry;
  using System.IO;

  /// <summary>
  /// Custom file serializer
  /// </summary>
  public class MyFileSerializer : FileSerializer
  {
    /// <summary>
    /// Custom tag
    /// </summary>
    public static string CustomTag = "1.2";

    /// <summary>
    /// Initializes a new instance of the MyFileSerializer class
    /// </summary>
    public MyFileSerializer()
      : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the MyFileSerializer class
    /// </summary>
    /// <param name="contentType">File type to serialize</param>
    public MyFileSerializer(contentType contentType)
      : base(contentType)
    {
    }

    /// <summary>
    /// Fills the model from entity types and surrogate types
    /// </summary>
    protected override void FillModel()
    {
      // The base model must be filled first so the Circle and CircleSurrogate types exist before
      // subtypes are added. Subtype number 1001 and the field numbers below identify data in saved
      // files and must stay fixed.
      base.FillModel();

      // Adds sub-type MyCricleSurrogate for circle surrogate
      Model[typeof(devDept.Eyeshot.Entities.Circle)].AddSubType(1001, typeof(MyCircle));
      Model[typeof(CircleSurrogate)].AddSubType(1001, typeof(MyCircleSurrogate));

      // Adds new property to MyCircleSurrogate to allow string serialization
      Model[typeof(MyCircleSurrogate)].Add(1, "CustomDescription").UseConstructor = false;

      // Registers CustomData and corresponding surrogate
      Model.Add(typeof(CustomData), false).SetSurrogate(typeof(CustomDataSurrogate));

      // Registers CustomDataSurrogate
      ProtoBuf.Meta.MetaType metaType = Model[typeof(CustomDataSurrogate)].Add(1, "Id").Add(2, "Description");

      // Tag version stuff
      if (HeaderTag == "1.2")
      {
        // Price (field 3) joins the model only when the header tag is 1.2. This matches
        // ConvertToObject, which uses Price only for that tag.
        metaType.Add(3, "Price");
      }

      // Disable constructor for this entity
      metaType.SetCallbacks(null, null, "BeforeDeserialize", null);
      // CustomDataSurrogate has no parameterless constructor, so protobuf-net must create it
      // without calling one.
      metaType.UseConstructor = false;
    }
  }
}
