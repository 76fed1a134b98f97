/*
 * Declares a delegate for event handlers taking a sender and plain EventArgs, so they carry no
 * extra event data.
 */
using System;

namespace Mileren.Edr.Client.Controls
{
    public delegate void ChangeMainStatusEventHandler(object sender, EventArgs e);
}
