using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using Quasavex;

namespace Quasavex {
    /// <summary>
    /// Per-box settings live in static tables keyed by the TextBox, so each monitored box must be
    /// registered once through Monitor before its handlers run.
    /// </summary>
    class NumericalKeyFilter {
        private static Hashtable allowDecimalsSettings = new Hashtable(),
                                 allowNegativesSettings = new Hashtable(),
                                 defaultValues = new Hashtable();

        /// <summary>
        /// Monitors a TextBox to filter key events, ensuring that only numeric input will be accepted.
        /// </summary>
        /// <param name="textBox">The textbox to protect.</param>
        /// <param name="allowNegatives">-/Subtract, if true negative numbers will be allowed, if false attempts to enter negative numbers will fail.</param>
        /// <param name="allowDecimals">.//Decimal/OemPeriod, if true doubles with decimals will be allowed, if false attempts to enter decimals will fail.</param>
        public static void Monitor(TextBox textBox, bool allowNegatives, bool allowDecimals) {
            textBox.KeyDown += new KeyEventHandler(textBox_KeyEvent);
            textBox.KeyUp += new KeyEventHandler(textBox_KeyEvent);
            textBox.Leave += new EventHandler(textBox_Leave);
            textBox.Disposed += new EventHandler(textBox_Disposed);
            textBox.TextChanged += new EventHandler(textBox_TextChanged);
            textBox.Validating += new System.ComponentModel.CancelEventHandler(textBox_Validating);
            lock (defaultValues) {
                // The text at the time of monitoring becomes the fallback value restored on empty
                // or unparsable input. Hashtable.Add throws if the same box is monitored twice.
                defaultValues.Add(textBox, textBox.Text);
            }
            lock (allowDecimalsSettings) {
                allowDecimalsSettings.Add(textBox, allowDecimals);
            }
            lock (allowNegativesSettings) {
                allowNegativesSettings.Add(textBox, allowNegatives);
            }
        }

        /// <summary>
        /// Removing the entries here keeps the static tables from holding disposed boxes alive.
        /// Handlers are not detached.
        /// </summary>
        private static void textBox_Disposed(object sender, EventArgs e) {
            TextBox textBox = (TextBox)sender;
            lock (defaultValues) {
                defaultValues.Remove(textBox);
            }
            lock (allowDecimalsSettings) {
                allowDecimalsSettings.Remove(textBox);
            }
            lock (allowNegativesSettings) {
                allowNegativesSettings.Remove(textBox);
            }
        }

        private static Keys[] DecimalKeys {
            get {
                var numberFormat = Quasavex.Lib.Culture.NumberFormat;
                // Only a comma separator swaps the accepted key; any other separator falls back to
                // the period keys.
                if (numberFormat.CurrencyDecimalSeparator == ",")
                    return new Keys[] { Keys.Oemcomma };
                else
                    return new Keys[] { Keys.Decimal, Keys.OemPeriod };
            }
        }

        private static void textBox_KeyEvent(object sender, KeyEventArgs e) {
            bool allow = true;
            TextBox textBox = (TextBox)sender;
            bool allowDecimals = false;
            bool allowNegatives = false;
            lock (allowDecimalsSettings) {
                // The cast throws if the box was never registered or it was already
                // disposed.
                allowDecimals = (bool)allowDecimalsSettings[textBox];
            }
            lock (allowNegativesSettings) {
                allowNegatives = (bool)allowNegativesSettings[textBox];
            }
            switch (e.KeyCode) {
                case Keys.Left:
                case Keys.Right:
                case Keys.Back:
                case Keys.Delete:
                case Keys.D0:
                case Keys.D1:
                case Keys.D2:
                case Keys.D3:
                case Keys.D4:
                case Keys.D5:
                case Keys.D6:
                case Keys.D7:
                case Keys.D8:
                case Keys.D9:
                case Keys.NumPad0:
                case Keys.NumPad1:
                case Keys.NumPad2:
                case Keys.NumPad3:
                case Keys.NumPad4:
                case Keys.NumPad5:
                case Keys.NumPad6:
                case Keys.NumPad7:
                case Keys.NumPad8:
                case Keys.NumPad9:
                case Keys.Subtract:
                case Keys.OemMinus:
                    // Allow them -
                    break;
                default:
                    // Decimal keys pass here and are judged by the separator check below.
                    if (DecimalKeys.Contains(e.KeyCode)) {
                        // Do nothing, these will be handled below
                    }
                    else {
                        allow = false;
                    }
                    break;
            }
            // Allow CTRL+X, CTRL+C, CTRL+V, CTRL+A
            if (e.KeyCode == Keys.X ||
                e.KeyCode == Keys.C ||
                e.KeyCode == Keys.V ||
                e.KeyCode == Keys.A) {
                // Letters are rejected by the default branch first; this restores them only with
                // Ctrl held.
                if (e.Control) {
                    allow = true;
                }
            }
            // A decimal point is only allowed if decimals are enabled
            // and one doesn't already exist in the text.
            if (DecimalKeys.Contains(e.KeyCode)) {
                // Checks for the separator character that the pressed key types.
                if (!allowDecimals || textBox.Text.Contains(e.KeyCode == Keys.Oemcomma ? "," : ".")) {
                    allow = false;
                }
            }

            // If minus is enabled, only allow if the position is index 0, and only one can exist
            if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus) {
                // A minus is accepted only at the very start, e.g. SelectionStart 0 on "12" gives
                // "-12".
                if (!allowNegatives || textBox.Text.Contains("-") || textBox.SelectionStart != 0) {
                    allow = false;
                }
            }
            if (!allow) {
                e.Handled = true;
                // SuppressKeyPress stops the character from reaching the box; Handled alone does
                // not.
                e.SuppressKeyPress = true;
            }
        }

        private static void textBox_Leave(object sender, EventArgs e) {
            TextBox textBox = (TextBox)sender;
            // Text made up only of minus signs, periods or spaces counts as empty, e.g. "-."
            // restores the default.
            if (textBox.Text.Trim().Replace("-", "").Replace(".", "") == "") {
                lock (defaultValues) {
                    textBox.Text = (string)defaultValues[textBox];
                }
            }
        }

        private static void textBox_TextChanged(object sender, EventArgs e) {
            TextBox textBox = (TextBox)sender;
            string txt = textBox.Text.Trim();
            // Empty or partial text ("-", ".", "-.") is left alone while typing so the user can
            // clear the box or start a number; Leave restores it later.
            if (txt.Replace("-", "").Replace(".", "") == "") return;
            double d;
            // Parsing uses the current culture; other unparsable text is immediately replaced by
            // the default.
            if (!double.TryParse(txt, out d)) {
                lock (defaultValues) {
                    textBox.Text = (string)defaultValues[textBox];
                }
            }
        }

        private static void textBox_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            // Runs the same empty-text restore so the value is fixed before validation completes.
            textBox_Leave(sender, e);
        }

        public NumericalKeyFilter() { }
    }
}
