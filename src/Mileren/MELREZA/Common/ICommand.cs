/*
 * Describes a runnable command with display text, image, shortcut, enabled and visible state, and
 * a parameter set, plus an OnChanged event; FormResult is the only get-only member.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.MELREZA.Common
{
	public interface ICommand
	{
		string Name { get; set; }
		string Caption { get; set; }
		string Description { get; set; }
		bool Enabled { get; set; }
		bool Visible { get; set; }
		Image Image { get; set; }
		string ImageCode { get; set; }
		DialogResult FormResult { get; }
		Shortcut Shortcut { get; set; }
		ParamCollection ParamSet { get; set; }
		void Execute();
		event EventHandler OnChanged;
	}
}
