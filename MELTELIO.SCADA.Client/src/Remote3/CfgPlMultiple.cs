/*
 * A DockPanel that rebuilds the columns of the GdVwCfgs grid each time CfgNames is set. The grid's
 * first two columns are kept; every later column is removed and then rebuilt from the names. Each
 * column's cell is bound to Config.CfgIts[i].Value, with a converter chosen by the name, and its
 * tooltip shows Config.CfgIts[i].DateTime. Bit-field names also add one column per known bit,
 * taken from the application's OldParaCfgTxts for the current plType's control type, and their
 * summary columns are placed at the end.
 */
using MELTELIO.SCADA.Commons.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3
{
  public partial class CfgPlMultiple : DockPanel
  {
    #region MEMBER

    /// <summary>
    /// Holds the configuration names. Changes are picked up by the value-changed handler added in
    /// the constructor, not by property metadata.
    /// </summary>
    public static readonly DependencyProperty CfgNamesProperty = DependencyProperty.Register(@"CfgNames", typeof(List<String>), typeof(CfgPlMultiple));

    #endregion

    #region CONSTRUCTOR

    public CfgPlMultiple()
    {
      this.InitializeComponent();
      // The handler is tied to this instance and runs when a new value is set. Adding to or
      // removing from the same list does not change the property value, so it does not trigger a
      // rebuild.
      DependencyPropertyDescriptor.FromProperty(CfgPlMultiple.CfgNamesProperty, typeof(CfgPlMultiple)).AddValueChanged(this, new EventHandler(this.CfgNamesChanged));
    }

    #endregion

    #region GET - SET

    public List<String> CfgNames
    {
      get { return this.GetValue(CfgPlMultiple.CfgNamesProperty) as List<String>; }
      set { this.SetValue(CfgPlMultiple.CfgNamesProperty, value); }
    }

    #endregion

    #region EVENTHANDLER

    private void CfgNamesChanged(Object sender, System.EventArgs evtArgs)
    {
      // Only columns from index 2 onward are made here. For example, with 7 columns, index 2 is
      // removed five times and two columns remain.
      while (this.GdVwCfgs.Columns.Count > 2)
      {
        this.GdVwCfgs.Columns.RemoveAt(2);
      }
      if (this.CfgNames != null && this.CfgNames.Count > 0)
      {
        // Summary columns for bit-field names are held back here so they are added after all
        // ordinary and per-bit columns.
        var lstColumnBit = new List<GridViewDataColumn>();
        // cfgCount is the position in CfgNames and is used as the CfgIts index in every binding.
        // Skipped empty names still use up an index, so for ["A", "", "B"] the name B binds to
        // CfgIts[2].
        for (Int32 cfgCount = 0; cfgCount < this.CfgNames.Count; cfgCount++)
        {
          String cfgName = this.CfgNames[cfgCount];
          if (!String.IsNullOrEmpty(cfgName))
          {
            BindingBase bindingText;
            // MPU and IO config names use BitFormatConv with parameter false, and Dip names use it
            // with true. Noise Res. uses NoiseResConv with N2. Any other name passes ControlType
            // and the value to cfgTextConv, with the name as the parameter.
            switch (cfgName)
            {
              case "MPU Cfg. 1":
              case "MPU Cfg. 2":
              case "IO Cfg. 1":
                bindingText = new Binding(String.Format(@"Config.CfgIts[{0}].Value", cfgCount)) { Converter = Application.Current.Resources["BitFormatConv"] as bitFormatConv, ConverterParameter = false };
                break;
              case "Dip MPU":
              case "Dip IO":
                bindingText = new Binding(String.Format(@"Config.CfgIts[{0}].Value", cfgCount)) { Converter = Application.Current.Resources["BitFormatConv"] as bitFormatConv, ConverterParameter = true };
                break;
              case "Noise Res.":
                bindingText = new Binding(String.Format(@"Config.CfgIts[{0}].Value", cfgCount)) { Converter = Application.Current.Resources["NoiseResConv"] as noiseResConv, StringFormat = "N2" };
                break;
              default:
                // StringFormat on a MultiBinding formats the converter's combined result, here as
                // a whole number (N0).
                bindingText = new MultiBinding() { Converter = Application.Current.Resources["CfgTextConv"] as cfgTextConv, ConverterParameter = cfgName, StringFormat = "N0" };
                (bindingText as MultiBinding).Bindings.Add(new Binding(@"ControlType"));
                (bindingText as MultiBinding).Bindings.Add(new Binding(String.Format(@"Config.CfgIts[{0}].Value", cfgCount)));
                break;
            }

            // The template is built in code and sealed before a column uses it.
            FrameworkElementFactory factText = new FrameworkElementFactory(typeof(TextBlock));
            factText.SetBinding(TextBlock.TextProperty, bindingText);
            DataTemplate templCell = new DataTemplate();
            templCell.VisualTree = factText;
            templCell.Seal();

            // The tooltip shows the entry's DateTime in the short date pattern "d".
            FrameworkElementFactory factDt = new FrameworkElementFactory(typeof(TextBlock));
            factDt.SetBinding(TextBlock.TextProperty, new Binding(String.Format(@"Config.CfgIts[{0}].DateTime", cfgCount)) { StringFormat = @"d" });
            DataTemplate templTt = new DataTemplate();
            templTt.VisualTree = factDt;
            templTt.Seal();

            // A unit is added to the header text only, for exact name matches; for example "Q"
            // becomes "Q [kvar]".
            switch (cfgName)
            {
              case "Pmax.":
                cfgName += " [kW]";
                break;
              case "Q/P":
                cfgName += " [°]";
                break;
              case "Phi":
                cfgName += " [°]";
                break;
              case "Q":
                cfgName += " [kvar]";
                break;
              case "P-nom.":
                cfgName += " [kW]";
                break;
              case "Q-nom.":
                cfgName += " [kvar]";
                break;
            }

            GridViewDataColumn col = new GridViewDataColumn() { Header = cfgName, CellTemplate = templCell, ToolTipTemplate = templTt };
            cfgBit bitBase = cfgBit.UNDEF;
            // This switch sees the header text after units were added, but no bit-field name gets
            // a unit, so these cases still match.
            switch (cfgName)
            {
              case "MPU Cfg. 1":
                lstColumnBit.Add(col);
                bitBase = cfgBit.MPU1_BIT_0;
                break;
              case "MPU Cfg. 2":
                lstColumnBit.Add(col);
                bitBase = cfgBit.MPU2_BIT_0;
                break;
              case "IO Cfg. 1":
                lstColumnBit.Add(col);
                bitBase = cfgBit.IO_BIT_0;
                break;
              case "Dip MPU":
                lstColumnBit.Add(col);
                bitBase = cfgBit.DIP_MPU_S1;
                break;
              case "Dip IO":
                lstColumnBit.Add(col);
                bitBase = cfgBit.DIP_IO_S1;
                break;
              default:
                // Ordinary columns are added at once, in CfgNames order.
                this.GdVwCfgs.Columns.Add(col);
                break;
            }

            // For bit-field names, a column is made for each of the eight bits that has a text
            // entry, keyed by the bit's enum name, for the current control type.
            if (bitBase != cfgBit.UNDEF)
            {
              var dctOldCfg = (Application.Current as applicationRemote).DataApp.CfgScada.OldParaCfgTxts;
              ControlType ctrlType = (this.DataContext as plType).ControlType;
              // The loop covers bitBase and the seven enum values that follow it, for example
              // MPU1_BIT_0 and the next seven members.
              for (cfgBit bit = bitBase; bit < bitBase + 8; bit++)
              {
                if (dctOldCfg.ContainsKey(ctrlType) && dctOldCfg[ctrlType].ContainsKey(bit.ToString()))
                {
                  MultiBinding bindingBitText = new MultiBinding();
                  // The bit itself is the converter parameter, so every bit column of one name
                  // reads the same CfgIts value and shows a different part of it.
                  bindingBitText = new MultiBinding() { Converter = Application.Current.Resources["CfgTextConv"] as cfgTextConv, ConverterParameter = bit };
                  bindingBitText.Bindings.Add(new Binding(@"ControlType"));
                  bindingBitText.Bindings.Add(new Binding(String.Format(@"Config.CfgIts[{0}].Value", cfgCount)));

                  FrameworkElementFactory factBitText = new FrameworkElementFactory(typeof(TextBlock));
                  factBitText.SetBinding(TextBlock.TextProperty, bindingBitText);
                  DataTemplate templBitCell = new DataTemplate();
                  templBitCell.VisualTree = factBitText;
                  templBitCell.Seal();

                  FrameworkElementFactory factBitDt = new FrameworkElementFactory(typeof(TextBlock));
                  factBitDt.SetBinding(TextBlock.TextProperty, new Binding(String.Format(@"Config.CfgIts[{0}].DateTime", cfgCount)) { StringFormat = @"d" });
                  DataTemplate templBitTt = new DataTemplate();
                  templBitTt.VisualTree = factBitDt;
                  templBitTt.Seal();

                  // The header is the cfgBit member name.
                  this.GdVwCfgs.Columns.Add(new GridViewDataColumn() { Header = bit.ToString(), CellTemplate = templBitCell, ToolTipTemplate = templBitTt });
                }
              }
            }
          }
        }
        // Summary columns go last, in their CfgNames order.
        foreach (GridViewDataColumn colBit in lstColumnBit)
        {
          this.GdVwCfgs.Columns.Add(colBit);
        }
      }
    }

    #endregion
  }

}
