/*
 * Declares two delegates with the usual sender and EventArgs shape, one for each kind of default
 * area change.
 */
using System;
using PELTELOR.ElreVia.Core.Components;

namespace PELTELOR.ElreVia.Redundancy
{
    [ReleasedDelegate()]
    public delegate void DefaultNonRedundantAreasChangedEventHandler(object sender, EventArgs args);

    [ReleasedDelegate()]
    public delegate void DefaultRedundantAreasChangedEventHandler(object sender, EventArgs args);
}
