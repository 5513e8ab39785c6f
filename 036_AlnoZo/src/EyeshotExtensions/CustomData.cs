namespace EyeshotExtensions
{
  using System;
  using System.Text;
  using devDept.Eyeshot.Entities;
  using devDept.Serialization;

  /// <summary>
  /// Custom data read-write example
  /// </summary>
  public class CustomData
  {
    /// <summary>
    /// Initializes a new instance of the CustomData class
    /// </summary>
    /// <param name="id">Unique identifier</param>
    public CustomData(int id)
    {
      // Used for data saved with tag 1.1. Price stays 0 here until CopyDataToObject sets it to
      // 100.
      Id = id;
    }

    /// <summary>
    /// Initializes a new instance of the CustomData class
    /// </summary>
    /// <param name="id">Unique identifier</param>
    /// <param name="price">Price</param>
    public CustomData(int id, float price)
    {
      Id = id;
      Price = price;
    }

    /// <summary>
    /// Gets or sets the unique identifier
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets a textual description of the entity
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets the entity price
    /// </summary>
    public float Price { get; set; }

    /// <summary>
    /// Returns the information from the entity
    /// </summary>
    /// <returns>String builder information</returns>
    public virtual string Dump()
    {
      StringBuilder sb = new StringBuilder();
      sb.AppendLine("Id = " + Id);
      sb.AppendLine("Description = " + Description);
      sb.AppendLine("Price = " + Price);
      return sb.ToString();
    }

    /// <summary>
    /// It is called by the serializer
    /// </summary>
    /// <returns>Surrogate object</returns>
    public virtual CustomDataSurrogate ConvertToSurrogate()
    {
      return new CustomDataSurrogate(this);
    }
  }

  /// <summary>
  /// CustomData serializable representation surrogate
  /// </summary>
  public class CustomDataSurrogate : Surrogate<CustomData>
  {
    /// <summary>
    /// Initializes a new instance of the CustomDataSurrogate class
    /// </summary>
    /// <param name="obj">CustomData object</param>
    public CustomDataSurrogate(CustomData obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Gets or sets the unique identifier
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets a textual description of the entity
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets the entity price
    /// </summary>
    public float Price { get; set; }

    /// <summary>
    /// Converts the CustomDataSurrogate to a CustomData
    /// </summary>
    /// <returns>The CustomData object the CustomDataSurrogate represents</returns>
    protected override CustomData ConvertToObject()
    {
      CustomData co = null;

      // The header tag selects the constructor: 1.1 data carries no Price, while 1.2 data does.
      // Only these two tags produce an object. Id is set only through the constructor.
      if (Tag == "1.1")
      {
        // Fixed user constructor
        co = new CustomData(Id);
      }
      else if (Tag == "1.2")
      {
        // Fixed user constructor
        co = new CustomData(Id, Price);
      }

      // Copies public data
      CopyDataToObject(co);
      return co;
    }

    /// <summary>
    /// Copies all the data from a CustomDataSurrogate to a new CustomData
    /// </summary>
    /// <param name="cd">CustomData object that the surrogate represents</param>
    protected override void CopyDataToObject(CustomData cd)
    {
      // Copies common data
      cd.Description = Description;

      // Data with tag 1.1 has no Price field, so a fixed Price of 100 is used. For 1.2 the
      // constructor has already set Price.
      if (Tag == "1.1")
      {
        // Doesn't exist in tag 1.1
        cd.Price = 100;
      }
    }

    /// <summary>
    /// Copies all the data from original object to the surrogate
    /// </summary>
    /// <param name="cd">CustomData object the surrogate will represents</param>
    protected override void CopyDataFromObject(CustomData cd)
    {
      // Copies public data
      Id = cd.Id;

      // Copies common data
      Description = cd.Description;

      // New tag!!!
      Price = cd.Price;
    }

    /// <summary>
    /// Implicit operator
    /// </summary>
    /// <param name="surrogate">CustomDataSurrogate object</param>
    /// <returns>A CustomData object</returns>
    public static implicit operator CustomData(CustomDataSurrogate surrogate)
    {
      // protobuf-net uses these conversion operators to switch between CustomData and its
      // surrogate. Null maps to null in both directions.
      if (surrogate != null)
      {
        return surrogate.ConvertToObject();
      }

      return null;
    }

    /// <summary>
    /// Implicit operator
    /// </summary>
    /// <param name="source">CustomData object </param>
    /// <returns>A CustomDataSurrogate object</returns>
    public static implicit operator CustomDataSurrogate(CustomData source)
    {
      if (source != null)
      {
        return source.ConvertToSurrogate();
      }

      return null;
    }
  }
}
