/*
 * Holds an ID, a filter number and a name, and Clone builds a new instance carrying the same three
 * values.
 */
namespace AlnoZo {
  /// <summary>
  /// Informationen zu den Flächen
  /// </summary>
  public class EntityData {
    #region public static EntityData Clone(EntityData source)
    /// <summary>
    /// A null source throws NullReferenceException.
    /// </summary>
    static public EntityData Clone(EntityData source) {
      EntityData clone = new EntityData();
      clone.mID = source.mID;
      clone.mFilterNumber = source.mFilterNumber;
      clone.mName = source.mName;
      return clone;
    }
    #endregion public static EntityData Clone(EntityData source)

    #region Vars
    public int mID;
    public int mFilterNumber;
    public string mName;
    #endregion Vars
  }
}
