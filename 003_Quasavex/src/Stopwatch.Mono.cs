using System;
using System.Windows.Forms;

namespace Quasavex {
	public partial class Stopwatch {
		/// <summary>
		/// Windows draws no title bar on a tool window without text or control box, so the bar's
		/// 27 pixels are all client area. Mono draws its own title bar on every tool window, which
		/// would leave the bar 3 pixels of client area, so under Mono the bar has no border at all;
		/// it is still moved by dragging it (Stopwatch_MouseMove).
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			if (Type.GetType("Mono.Runtime") != null)
				FormBorderStyle = FormBorderStyle.None;
			base.OnLoad(e);
		}
	}
}
