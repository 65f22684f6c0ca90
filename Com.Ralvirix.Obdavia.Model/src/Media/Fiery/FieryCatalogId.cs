/*
 * Wraps an integer catalog id as a cloneable value object; Equals, GetHashCode and the == and !=
 * operators all compare only Value, so distinct instances holding the same number are equal.
 */
using System;

namespace Com.Ralvirix.Obdavia.Model.Media.Fiery {
  public class FieryCatalogId : ICloneable {
    /// <summary>
    /// Leaves Value at its default of 0.
    /// </summary>
    [Obsolete( "for Serializer" )]
    public FieryCatalogId() {
    }

    public FieryCatalogId( int id ) {
      this.Value = id;
    }

    public int Value {
      get; set;
    }

    public override int GetHashCode() {
      return Value.GetHashCode();
    }

    public override bool Equals( object obj ) {
      FieryCatalogId obj2 = obj as FieryCatalogId;
      if( obj2 == null ) {
        return false;
      }
      if( obj2.Value == Value ) {
        return true;
      } else {
        return false;
      }
    }

    public object Clone() {
      return new FieryCatalogId( this.Value );
    }

    public static bool operator !=( FieryCatalogId id1, FieryCatalogId id2 ) {
      return !( id1 == id2 );
    }

    public static bool operator ==( FieryCatalogId id1, FieryCatalogId id2 ) {

      // Casting to object compares references without re-entering this operator, so two nulls or
      // the same instance return true.
      if( id1 as object == id2 as object ) {
        return true;
      }

      if( ( (object)id1 == null ) || ( (object)id2 == null ) ) {
        return false;
      }

      return ( id1.Value == id2.Value );
    }
  }
}
