/*
 * Sets a control's DoubleBuffered property through reflection, because Control declares it
 * protected and it can't be set from outside the class.
 */
using System.Reflection;
using System.Windows.Forms;

namespace SyncShell
{
   public static class Extensions
   {
      static public void DoubleBuffered( this Control control, bool enable )
      {
         PropertyInfo doubleBufferPropertyInfo = control.GetType().GetProperty( "DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic );
         doubleBufferPropertyInfo.SetValue( control, enable, null );
      }
   }
}
