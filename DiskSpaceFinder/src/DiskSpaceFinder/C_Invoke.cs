/*
 * Extension methods that run code on a control's own thread. The Func overload calls directly when
 * already on that thread; otherwise Control.Invoke blocks until the UI thread has run the code,
 * then returns its result.
 */
using System;
using System.Windows.Forms;

namespace DiskSpaceFinder
{
  /// <summary>
  /// Class to invoke a method
  /// </summary>
  public static class C_Invoke
  {
    /// <summary>
    /// Executes a function on a control
    /// </summary>
    public static TResult InvokeEx<TControl, TResult>(this TControl control, Func<TControl, TResult> func) where TControl : Control
    {
      if (!control.InvokeRequired)
        return func(control);
      else
        return (TResult)control.Invoke(func, control);
    }

    /// <summary>
    /// Executes a defined acion
    /// </summary>
    public static void InvokeEx<TControl>(this TControl control, Action<TControl> func) where TControl : Control
    {
      // Wrapped as a Func that returns the control, so both Action overloads share one marshalling
      // path.
      InvokeEx(control, c =>
                        {
                          func(c);
                          return c;
                        });
    }

    /// <summary>
    /// Executes a defined action
    /// </summary>
    public static void InvokeEx<TControl>(this TControl control, Action action) where TControl : Control
    {
      InvokeEx(control, c => action());
    }
  }    
}
