namespace EyeshotExtensions
{
  using devDept.Eyeshot.Entities;
  using devDept.Serialization;
  using devDept.Eyeshot;
  using devDept.Geometry;

  /// <summary>
  /// Extended entity
  /// </summary>
  public class MyCircle : Circle
  {
    /// <summary>
    /// Initializes a new instance of the Circle class
    /// </summary>
    /// <param name="plane">XY Plane to contain the circle</param>
    /// <param name="radius">Radius for the circle</param>
    public MyCircle(Plane plane, double radius) :
      base(plane, radius)
    {
    }

    /// <summary>
    ///  Copy constructor
    /// </summary>
    /// <param name="another">MyCircle to copy from</param>
    public MyCircle(Circle another) :
      base(another)
    {
    }

    /// <summary>
    /// Custom description
    /// </summary>
    public string CustomDescription { get; set; }

    /// <summary>
    /// Called by serializer
    /// </summary>
    /// <returns>Surrogate object</returns>
    public override EntitySurrogate ConvertToSurrogate()
    {
      // Returning MyCircleSurrogate rather than the base surrogate is what carries
      // CustomDescription into the saved file. MyFileSerializer registers it as subtype 1001 of
      // CircleSurrogate.
      return new MyCircleSurrogate(this);
    }
  }
}
