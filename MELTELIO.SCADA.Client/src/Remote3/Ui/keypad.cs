/*
 * Button whose pressed state follows a keyboard chord as well as the mouse: key down and key up
 * events from a chosen container re-check whether every required key is held, and IsPressed is set
 * from that. Every change of IsPressed, from keys or mouse, is passed on through the
 * IsPressedChanged event. The chord starts as LeftAlt and grows through AddKey, with the tooltip
 * showing it. Keys have no effect until SetMonitorContainer has been called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
  public class keypad : System.Windows.Controls.Button
  {
    private DependencyObject MonitorContainer;

    /// <summary>
    /// Keys that must all be held at once. Duplicates are kept and simply checked twice.
    /// </summary>
    private List<Key> RequiredDownKeys;

    public event System.Windows.DependencyPropertyChangedEventHandler IsPressedChanged;

    #region CTORsDTORs

    public keypad()
    {
      this.MinHeight = 30;

      var descriptor = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(System.Windows.Controls.Primitives.ButtonBase.IsPressedProperty, typeof(keypad));
      descriptor.AddValueChanged(this, OnIsPressedChanged);

      // Create a new List and add the LeftAlt as Default Combination
      this.MonitorContainer = null;

      this.RequiredDownKeys = new List<Key>();

      this.RequiredDownKeys.Add(Key.LeftAlt);

      // And set
      ToolTip = Key.LeftAlt;
    }

    #endregion

    public void SetMonitorContainer(System.Windows.DependencyObject monitorContainer)
    {
      // Detaching from the previous container first stops it from still driving this button after
      // a switch.
      if (this.MonitorContainer != null)
      {
        Keyboard.RemoveKeyDownHandler(this.MonitorContainer, this.KeyDownUp);
        Keyboard.RemoveKeyUpHandler(this.MonitorContainer, this.KeyDownUp);
      }

      this.MonitorContainer = monitorContainer;

      Keyboard.AddKeyDownHandler(this.MonitorContainer, this.KeyDownUp);
      Keyboard.AddKeyUpHandler(this.MonitorContainer, this.KeyDownUp);
    }

    public void AddKey(Key key)
    {
      this.RequiredDownKeys.Add(key);

      // Builds the chord text. For example, AddKey(Key.S) after the default gives "LeftAlt + S".
      this.ToolTip = this.ToolTip?.ToString() + " + " + key.ToString();
    }

    private void OnIsPressedChanged(object sender, EventArgs evtArgs)
    {
      if (IsPressedChanged != null)
      {
        // The old value is taken as the negation of the current one, since IsPressed is a bool.
        this.IsPressedChanged(sender, new System.Windows.DependencyPropertyChangedEventArgs(System.Windows.Controls.Primitives.ButtonBase.IsPressedProperty, !this.IsPressed, this.IsPressed));
      }
    }

    private void KeyDownUp(System.Object sender, System.Windows.Input.KeyEventArgs keyEvtArgs)
    {
      var isPressed = false;

      // Stops at the first key not held; with an empty list isPressed stays false.
      foreach (var key in this.RequiredDownKeys)
      {
        if (Keyboard.IsKeyDown(key))
        {
          isPressed = true;
        }
        else
        {
          isPressed = false;

          break;
        }     
      }

      this.IsPressed = isPressed;
    }
  }
}
