/*
 * Tests RedundancyObject against the in-memory project tree: area registration and removal, how
 * many change events the default lists raise, the split of GVLs and programs into local and
 * global, the custom object store, and how independent a clone is. The constructor places the
 * object under an application, so that MetaObject is set before any test runs the methods that
 * read the project.
 */
using System;
using System.Collections.Generic;
using PELTELOR.ElreVia.Core.Objects;
using Xunit;

namespace PELTELOR.ElreVia.Redundancy.Tests
{
    /// <summary>
    /// Each test places a new RedundancyObject under an application of a new project, as the host does.
    /// </summary>
    public class RedundancyObjectTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so these fields and the objects added in
        /// the constructor are set up again for each test.
        /// </summary>
        private readonly int _nProject = Projects.NewHandle();
        private readonly Guid _appGuid;
        private readonly RedundancyObject _redundObj = new RedundancyObject();

        public RedundancyObjectTests()
        {
            _appGuid = Add(Guid.Empty, "App", new ApplicationObject());
            // Adding sets MetaObject, which RegisterNonRedundantArea and the GVL and program
            // queries read.
            Add(_appGuid, "Redundancy", _redundObj);
        }

        private Guid Add(Guid parentGuid, string stName, IObject obj)
        {
            return ObjectManager.AddObject(_nProject, parentGuid, stName, obj).ObjectGuid;
        }

        [Fact]
        public void RedundantAreas_RegisterGetUnregister()
        {
            long id1 = _redundObj.RegisterRedundantArea("%MW0", 10);
            long id2 = _redundObj.RegisterRedundantArea("%MW20", 4);
            // Both ids come from the shared counter, here 1 and 2.
            Assert.NotEqual(id1, id2);
            Assert.Equal(("%MW20", 4L), (_redundObj.GetRedundantArea(id2).Start, _redundObj.GetRedundantArea(id2).Size));
            Assert.True(_redundObj.UnregisterRedundantArea(id1));
            // The area is already gone, so nothing is removed and the result is false.
            Assert.False(_redundObj.UnregisterRedundantArea(id1));
            Assert.Null(_redundObj.GetRedundantArea(id1));
            Assert.True(_redundObj.UnregisterAllRedundantAreas());
            Assert.Empty(_redundObj.RedundantAreas);
        }

        [Fact]
        public void NonRedundantAreas_ReadNameAndTypeFromTheProject()
        {
            Guid gvlGuid = Add(_appGuid, "GVL_Local", new GVLObject());
            Guid pouGuid = Add(_appGuid, "PLC_PRG", new POUObject { IsProgram = true });
            _redundObj.RegisterNonRedundantArea(gvlGuid);
            _redundObj.RegisterNonRedundantArea(pouGuid);
            INonRedundantArea area = _redundObj.GetNonRedundantArea(gvlGuid);
            Assert.Equal(("GVL_Local", ObjectType.GVL), (area.Name, area.ObjectType));
            Assert.Equal(ObjectType.POU, _redundObj.GetNonRedundantArea(pouGuid).ObjectType);
            // An unknown guid gives no meta object and throws.
            Assert.Throws<RedundancyException>(() => _redundObj.RegisterNonRedundantArea(Guid.NewGuid()));
            // An application is neither a POU nor a GVL.
            Assert.Throws<RedundancyException>(() => _redundObj.RegisterNonRedundantArea(_appGuid));
            Assert.True(_redundObj.UnregisterNonRedundantArea(gvlGuid));
            Assert.False(_redundObj.UnregisterNonRedundantArea(gvlGuid));
            Assert.True(_redundObj.UnregisterAllNonRedundantAreas());
            Assert.Empty(_redundObj.NonRedundantAreas);
        }

        [Fact]
        public void DefaultRedundantAreas_RaiseChangedOnlyOnChange()
        {
            int nChanged = 0;
            _redundObj.DefaultRedundantAreasChanged += (sender, args) => nChanged++;
            long id = _redundObj.RegisterDefaultRedundantArea("%MW0", 10);
            // A duplicate is accepted and raises the event again, so the count is now 2.
            _redundObj.RegisterDefaultRedundantArea("%MW0", 10);
            _redundObj.RegisterDefaultRedundantArea("%MW8", 2);
            Assert.Equal("%MW0", _redundObj.GetDefaultRedundantArea(id).Start);
            // Removes both %MW0 areas at once and raises one event, count 4; only %MW8 is left.
            Assert.True(_redundObj.UnregisterDefaultRedundantArea("%MW0", 10));
            Assert.Single(_redundObj.DefaultRedundantAreas);
            // Nothing matches the id any more, so the result is false and the count stays 4.
            Assert.False(_redundObj.UnregisterDefaultRedundantArea(id));
            Assert.Equal(4, nChanged);
            Assert.True(_redundObj.UnregisterAllDefaultRedundantAreas());
            _redundObj.DefaultRedundantAreas = new List<IRedundantArea>();
            // UnregisterAll removes %MW8 (count 5) and the setter adds one more, even for an empty
            // list (count 6).
            Assert.Equal(6, nChanged);
        }

        [Fact]
        public void DefaultNonRedundantAreas_AreKeyedByNameAndType()
        {
            int nChanged = 0;
            _redundObj.DefaultNonRedundantAreasChanged += (sender, args) => nChanged++;
            long id = _redundObj.RegisterDefaultNonRedundantArea("GVL_Diag", ObjectType.GVL);
            Assert.True(_redundObj.IsDefaultNonRedundantArea("GVL_Diag", ObjectType.GVL));
            Assert.False(_redundObj.IsDefaultNonRedundantArea("GVL_Diag", ObjectType.POU));
            Assert.Equal(id, _redundObj.GetDefaultNonRedundantArea("GVL_Diag", ObjectType.GVL).Id);
            // The name matches but the type does not, so nothing is removed and no event is
            // raised.
            Assert.False(_redundObj.UnregisterDefaultNonRedundantArea("GVL_Diag", ObjectType.POU));
            Assert.True(_redundObj.UnregisterDefaultNonRedundantArea(id));
            Assert.Equal(2, nChanged);
            _redundObj.RegisterDefaultNonRedundantArea("Diag", ObjectType.POU);
            Assert.True(_redundObj.UnregisterDefaultNonRedundantArea("Diag", ObjectType.POU));
            // The list is already empty, so this returns false and the count stays 4.
            Assert.False(_redundObj.UnregisterAllDefaultNonRedundantAreas());
            Assert.Equal(4, nChanged);
        }

        [Fact]
        public void GVLsAndPrograms_AreSplitIntoLocalAndGlobal()
        {
            Guid localGvl = Add(_appGuid, "GVL_Local", new GVLObject());
            Guid localPrg = Add(_appGuid, "PLC_PRG", new POUObject { IsProgram = true });
            // A function block with IsProgram false must appear in no program list.
            Add(_appGuid, "FB_Motor", new POUObject());
            Guid globalGvl = Add(Guid.Empty, "GVL_Pool", new GVLObject());
            Guid globalPrg = Add(Guid.Empty, "PRG_Pool", new POUObject { IsProgram = true });
            Guid otherApp = Add(Guid.Empty, "OtherApp", new ApplicationObject());
            // Under another application, so it is neither local nor global for this object.
            Add(otherApp, "GVL_Other", new GVLObject());
            // The redundancy object itself is neither a GVL nor a program, so each list holds one
            // guid.
            Assert.Equal(new[] { localGvl }, _redundObj.GetLocalGVLs());
            Assert.Equal(new[] { globalGvl }, _redundObj.GetGlobalGVLs());
            Assert.Equal(new[] { localPrg }, _redundObj.GetLocalPrograms());
            Assert.Equal(new[] { globalPrg }, _redundObj.GetGlobalPrograms());
        }

        [Fact]
        public void CustomObjects_SetGetRemove()
        {
            _redundObj.SetCustomObject("a", 1);
            // Overwrites the first value.
            _redundObj.SetCustomObject("a", 2);
            _redundObj.SetCustomObject("b", "x");
            Assert.Equal(2, _redundObj.GetCustomObject("a"));
            Assert.Null(_redundObj.GetCustomObject("c"));
            _redundObj.RemoveCustomObject("a");
            // CustomObjects is a copy, compared here by its contents.
            Assert.Equal(new Dictionary<string, object> { ["b"] = "x" }, _redundObj.CustomObjects);
        }

        [Fact]
        public void Clone_IsIndependentAndComparesByConfigGuid()
        {
            _redundObj.RegisterRedundantArea("%MW0", 10);
            _redundObj.SetCustomObject("a", 1);
            var clone = (RedundancyObject)_redundObj.Clone();
            // The clone keeps ConfigGuid, so the two compare as equal.
            Assert.Equal(0, clone.CompareTo(_redundObj));
            Assert.True(clone.Settings.IsEqual(_redundObj.Settings));
            // The clone's visu settings point to the clone, not the original.
            Assert.Same(clone, ((IRedundancySettings6)clone.Settings).VisuSettings.RedundObj);
            clone.RedundantAreas[0].Size = 20;
            clone.RegisterRedundantArea("%MW40", 1);
            clone.SetCustomObject("a", 2);
            clone.Settings.AddSynchService(1, 1);
            ((IRedundancySettings6)clone.Settings).VisuSettings.TCPSettings.PortSwitchOver1 = 1;
            // The original still holds one area of size 10, untouched by the clone's changes.
            Assert.Equal(10, Assert.Single(_redundObj.RedundantAreas).Size);
            Assert.Equal(1, _redundObj.GetCustomObject("a"));
            Assert.Empty(_redundObj.Settings.SynchServices);
            Assert.Equal(0, ((IRedundancySettings6)_redundObj.Settings).VisuSettings.TCPSettings.PortSwitchOver1);
            // Guid.Empty sorts below any guid made by Guid.NewGuid, giving the signs checked here.
            clone.ConfigGuid = Guid.Empty;
            Assert.True(clone.CompareTo(_redundObj) < 0 && _redundObj.CompareTo(clone) > 0);
        }

        [Fact]
        public void CreateVisuSettings_IsBoundToTheObject()
        {
            var settings = (IRedundancySettings6)_redundObj.Settings;
            Assert.Same(_redundObj, settings.VisuSettings.RedundObj);
            // The new settings are not stored, so settings.VisuSettings keeps its own instance.
            var visuSettings = settings.CreateVisuSettings(_redundObj);
            Assert.Same(_redundObj, visuSettings.RedundObj);
            Assert.NotNull(visuSettings.TCPSettings);
            // Both instances hold only default values, so they compare equal.
            Assert.True(visuSettings.IsEqual(settings.VisuSettings));
            visuSettings.TCPSettings.UseRedundParam = true;
            Assert.False(visuSettings.IsEqual(settings.VisuSettings));
        }
    }
}
