
/*
 * Wraps a twinning type as an enum-backed model: the constructors and Translate2 overloads build
 * new instances through SetValue, while Translate turns a raw int into a boxed TwinningType.
 */
namespace Galdevia.ACT.Presentation.Models {
/// <summary>
/// Generated ManagedTwinningTypeId class
/// </summary>
public class ManagedTwinningTypeId : GenericEnumClass<TwinningType> {
   public ManagedTwinningTypeId( CfgUser.TwinningType value ) {
      SetValue( (int) value );
   }
   public ManagedTwinningTypeId() {
   }

   // Auto-generated method
   //
   public override object Translate( int value) {
      return ( TwinningType ) value;
   }

   // Auto-generated method
   //
   public override object Translate2( int value) {
      ManagedTwinningTypeId result = new ManagedTwinningTypeId();
      result.SetValue( value );
      return result;
   }

   // Auto-generated method
   //
   public virtual object Translate2( CfgUser.TwinningType value ) {
      // This overload goes through the constructor, which casts the value to int before SetValue.
      return new ManagedTwinningTypeId( value );
   }
}
}
