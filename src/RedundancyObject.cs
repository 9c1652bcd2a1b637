/*
 * Keeps the redundancy configuration of one application: redundant memory areas, non-redundant
 * POUs and GVLs, default lists of both kinds, a settings object and a key-to-object store. Every
 * Register method numbers its new area from one shared counter, so ids do not repeat across the
 * four lists of one object. RegisterNonRedundantArea and the GVL and program queries read the
 * project through MetaObject, which ObjectManager.AddObject sets when the object is placed in a
 * project, so they work only after that. Changes to the two default lists raise a changed event,
 * while the plain lists raise none. Clone gives a deep copy whose settings point back to the
 * clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELTELOR.ElreVia.Core.Objects;

namespace PELTELOR.ElreVia.Redundancy
{
    /// <summary>
    /// The redundancy object that the host creates and places under an application.
    /// </summary>
    public class RedundancyObject : IRedundancyObject5
    {
        #region Fields

        /// <summary>
        /// Last id handed out; it is incremented before use, so the first id is 1, and registering
        /// a redundant area and then a non-redundant area gives 1 and then 2.
        /// </summary>
        private long _nLastId;
        /// <summary>
        /// The default lists sit in fields so that the setters and the Register and Unregister
        /// methods can raise their events; a setter stores the caller's list itself, not a copy.
        /// </summary>
        private List<IRedundantArea> _defaultRedundantAreas = new List<IRedundantArea>();
        private List<INonRedundantArea> _defaultNonRedundantAreas = new List<INonRedundantArea>();
        private Dictionary<string, object> _customObjects = new Dictionary<string, object>();

        #endregion Fields

        public RedundancyObject()
        {
            // The visu settings are bound to this object here, so Settings.VisuSettings.RedundObj
            // points back to it from the start.
            var settings = new RedundancySettings();
            settings.VisuSettings = settings.CreateVisuSettings(this);
            Settings = settings;
        }

        #region Properties

        public IMetaObject MetaObject { get; set; }
        public string[] AllowedPages { get; set; }
        public string[] AllowedSettingsTabs { get; set; }
        public bool LocatedHidden { get; set; }
        public bool LocatedReadonly { get; set; }
        public string LibraryName { get; set; }
        public IRedundancySettings Settings { get; set; }
        public Guid DeviceObjectGuid { get; set; }
        public List<INonRedundantArea> NonRedundantAreas { get; set; } = new List<INonRedundantArea>();
        public List<IRedundantArea> RedundantAreas { get; set; } = new List<IRedundantArea>();
        public List<Guid> OrderedRegisteredAreas { get; set; } = new List<Guid>();
        public Guid ConfigGuid { get; set; } = Guid.NewGuid();
        public bool WriteSubsequentFlagOnlyBeforeCompile { get; set; }
        public bool DisablePointerChecks { get; set; }
        /// <summary>
        /// Each read builds a new dictionary, so adding or removing keys on it leaves the store
        /// untouched; the values themselves are shared.
        /// </summary>
        public IDictionary<string, object> CustomObjects => new Dictionary<string, object>(_customObjects);

        public List<IRedundantArea> DefaultRedundantAreas
        {
            get => _defaultRedundantAreas;
            // The event is raised on every assignment, even of an empty or unchanged list.
            set
            {
                _defaultRedundantAreas = value;
                DefaultRedundantAreasChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public List<INonRedundantArea> DefaultNonRedundantAreas
        {
            get => _defaultNonRedundantAreas;
            set
            {
                _defaultNonRedundantAreas = value;
                DefaultNonRedundantAreasChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion Properties

        #region Public methods

        public long RegisterRedundantArea(string stStart, long nSize)
        {
            // No check for duplicates, start or size; the new id is returned.
            return Add(RedundantAreas, new RedundantArea { Id = ++_nLastId, Start = stStart, Size = nSize }).Id;
        }

        public IRedundantArea GetRedundantArea(long id)
        {
            // Gives null when no area has this id.
            return RedundantAreas.Find(a => a.Id == id);
        }

        public bool UnregisterRedundantArea(long id)
        {
            // True only if something was removed, so a second call with the same id gives false.
            return RedundantAreas.RemoveAll(a => a.Id == id) > 0;
        }

        public bool UnregisterAllRedundantAreas()
        {
            // Returns true even when the list was already empty, unlike
            // UnregisterAllDefaultRedundantAreas.
            RedundantAreas.Clear();
            return true;
        }

        public long RegisterNonRedundantArea(Guid objGuid)
        {
            // The lookup uses this object's project; an unknown guid gives null, and null?.Object
            // then falls to the discard arm and throws.
            IMetaObject metaObject = ObjectManager.GetObject(MetaObject.ProjectHandle, objGuid);
            // An application, a task or any other kind of object also throws; a POU is matched
            // before a GVL.
            ObjectType eType = metaObject?.Object switch
            {
                IPOUObject => ObjectType.POU,
                IGVLObject => ObjectType.GVL,
                _ => throw new RedundancyException($"Object {objGuid} is no POU or GVL of this project."),
            };
            // The name is read once at registration; the same guid can be registered twice, and
            // Get then returns the first entry while Unregister removes both.
            return Add(NonRedundantAreas, new NonRedundantArea { Id = ++_nLastId, ObjectGuid = objGuid, Name = metaObject.Name, ObjectType = eType }).Id;
        }

        public INonRedundantArea GetNonRedundantArea(Guid objGuid)
        {
            return NonRedundantAreas.Find(a => a.ObjectGuid == objGuid);
        }

        public bool UnregisterNonRedundantArea(Guid objGuid)
        {
            return NonRedundantAreas.RemoveAll(a => a.ObjectGuid == objGuid) > 0;
        }

        public bool UnregisterAllNonRedundantAreas()
        {
            NonRedundantAreas.Clear();
            return true;
        }

        public long RegisterDefaultRedundantArea(string stStart, long nSize)
        {
            long id = Add(_defaultRedundantAreas, new RedundantArea { Id = ++_nLastId, Start = stStart, Size = nSize }).Id;
            // Raised on every call, including one that repeats an existing start and size.
            DefaultRedundantAreasChanged?.Invoke(this, EventArgs.Empty);
            return id;
        }

        public IRedundantArea GetDefaultRedundantArea(long id)
        {
            return _defaultRedundantAreas.Find(a => a.Id == id);
        }

        public bool UnregisterDefaultRedundantArea(long id)
        {
            return RemoveDefaultRedundantAreas(a => a.Id == id);
        }

        public bool UnregisterDefaultRedundantArea(string stStart, long nSize)
        {
            // Removes every area with this start and size, so two registrations of ("%MW0", 10) go
            // in one call.
            return RemoveDefaultRedundantAreas(a => a.Start == stStart && a.Size == nSize);
        }

        public bool UnregisterAllDefaultRedundantAreas()
        {
            // Returns false, and raises no event, when the list is already empty.
            return RemoveDefaultRedundantAreas(a => true);
        }

        public long RegisterDefaultNonRedundantArea(string stName, ObjectType eType)
        {
            // Defaults are not bound to a project object, so ObjectGuid stays empty and all
            // lookups key on name and type.
            long id = Add(_defaultNonRedundantAreas, new NonRedundantArea { Id = ++_nLastId, ObjectGuid = Guid.Empty, Name = stName, ObjectType = eType }).Id;
            DefaultNonRedundantAreasChanged?.Invoke(this, EventArgs.Empty);
            return id;
        }

        public INonRedundantArea GetDefaultNonRedundantArea(string stName, ObjectType eType)
        {
            // First entry whose name matches case-sensitively and whose type is equal; null if
            // none.
            return _defaultNonRedundantAreas.Find(a => a.Name == stName && a.ObjectType == eType);
        }

        public bool UnregisterDefaultNonRedundantArea(long id)
        {
            return RemoveDefaultNonRedundantAreas(a => a.Id == id);
        }

        public bool UnregisterDefaultNonRedundantArea(string stName, ObjectType eType)
        {
            return RemoveDefaultNonRedundantAreas(a => a.Name == stName && a.ObjectType == eType);
        }

        public bool UnregisterAllDefaultNonRedundantAreas()
        {
            return RemoveDefaultNonRedundantAreas(a => true);
        }

        public bool IsDefaultNonRedundantArea(string stName, ObjectType eType)
        {
            return GetDefaultNonRedundantArea(stName, eType) != null;
        }

        public List<Guid> GetLocalGVLs()
        {
            // Local means the nearest application above the object is the one above this
            // redundancy object.
            return FindObjects(o => o is IGVLObject, true);
        }

        public List<Guid> GetGlobalGVLs()
        {
            // Global means no application above the object, which GetApplicationGuid reports as
            // Guid.Empty.
            return FindObjects(o => o is IGVLObject, false);
        }

        public List<Guid> GetLocalPrograms()
        {
            // Only POUs with IsProgram set count, so a function block with IsProgram false is left
            // out.
            return FindObjects(o => o is IPOUObject { IsProgram: true }, true);
        }

        public List<Guid> GetGlobalPrograms()
        {
            return FindObjects(o => o is IPOUObject { IsProgram: true }, false);
        }

        public void SetCustomObject(string stKey, object customObject)
        {
            // Overwrites the value of an existing key.
            _customObjects[stKey] = customObject;
        }

        public object GetCustomObject(string stKey)
        {
            // Null for a key that is not stored.
            return _customObjects.GetValueOrDefault(stKey);
        }

        public void RemoveCustomObject(string stKey)
        {
            // A missing key is ignored.
            _customObjects.Remove(stKey);
        }

        public object Clone()
        {
            // MemberwiseClone copies every field shallowly, including MetaObject, ConfigGuid and
            // _nLastId, so each mutable part is replaced below.
            var clone = (RedundancyObject)MemberwiseClone();
            // Without clearing, handlers subscribed to the original would also run for changes
            // made on the clone.
            clone.DefaultRedundantAreasChanged = null;
            clone.DefaultNonRedundantAreasChanged = null;
            clone.AllowedPages = (string[])AllowedPages?.Clone();
            clone.AllowedSettingsTabs = (string[])AllowedSettingsTabs?.Clone();
            // CopyArea makes new area objects, so changing an area's Size on the clone leaves the
            // original at its old value.
            clone.RedundantAreas = RedundantAreas.Select(CopyArea).ToList();
            clone.NonRedundantAreas = NonRedundantAreas.Select(CopyArea).ToList();
            clone._defaultRedundantAreas = _defaultRedundantAreas.Select(CopyArea).ToList();
            clone._defaultNonRedundantAreas = _defaultNonRedundantAreas.Select(CopyArea).ToList();
            clone.OrderedRegisteredAreas = new List<Guid>(OrderedRegisteredAreas);
            // New dictionary with the same values, so keys set on the clone do not reach the
            // original.
            clone._customObjects = new Dictionary<string, object>(_customObjects);
            // Settings must be a RedundancySettings or null here; the copy's visu settings are
            // bound to the clone.
            clone.Settings = ((RedundancySettings)Settings)?.Copy(clone);
            return clone;
        }

        public int CompareTo(object obj)
        {
            // Orders by ConfigGuid alone, so a clone and its original compare equal until one
            // ConfigGuid changes; obj must be an IRedundancyObject.
            return ConfigGuid.CompareTo(((IRedundancyObject)obj).ConfigGuid);
        }

        #endregion Public methods

        #region Public events

        public event DefaultRedundantAreasChangedEventHandler DefaultRedundantAreasChanged;

        public event DefaultNonRedundantAreasChangedEventHandler DefaultNonRedundantAreasChanged;

        #endregion Public events

        #region Private methods

        /// <summary>
        /// Returns the item so callers can read its Id in the same expression.
        /// </summary>
        private static T Add<T>(List<T> areas, T area)
        {
            areas.Add(area);
            return area;
        }

        private bool RemoveDefaultRedundantAreas(Predicate<IRedundantArea> match)
        {
            bool bRemoved = _defaultRedundantAreas.RemoveAll(match) > 0;
            // The event follows only a real removal, so unmatched Unregister calls raise nothing.
            if (bRemoved)
            {
                DefaultRedundantAreasChanged?.Invoke(this, EventArgs.Empty);
            }
            return bRemoved;
        }

        private bool RemoveDefaultNonRedundantAreas(Predicate<INonRedundantArea> match)
        {
            bool bRemoved = _defaultNonRedundantAreas.RemoveAll(match) > 0;
            if (bRemoved)
            {
                DefaultNonRedundantAreasChanged?.Invoke(this, EventArgs.Empty);
            }
            return bRemoved;
        }

        /// <summary>
        /// Guids of the project's objects of one kind, under this object's application or, when not bLocal, under none.
        /// </summary>
        private List<Guid> FindObjects(Func<IObject, bool> isKind, bool bLocal)
        {
            int nProjectHandle = MetaObject.ProjectHandle;
            // Example: for an object under Application, appGuid is Application's guid; objects
            // placed at the root give Guid.Empty and match only the global query, and objects
            // under another application match neither.
            Guid appGuid = bLocal ? ObjectManager.GetApplicationGuid(nProjectHandle, MetaObject.ObjectGuid) : Guid.Empty;
            return ObjectManager.GetObjects(nProjectHandle)
                .Where(mo => isKind(mo.Object) && ObjectManager.GetApplicationGuid(nProjectHandle, mo.ObjectGuid) == appGuid)
                .Select(mo => mo.ObjectGuid).ToList();
        }

        /// <summary>
        /// Copies by value so the clone owns its areas.
        /// </summary>
        private static IRedundantArea CopyArea(IRedundantArea area)
        {
            return new RedundantArea { Id = area.Id, Start = area.Start, Size = area.Size, FromDevDesc = area.FromDevDesc };
        }

        private static INonRedundantArea CopyArea(INonRedundantArea area)
        {
            return new NonRedundantArea { Id = area.Id, ObjectGuid = area.ObjectGuid, Name = area.Name, ObjectType = area.ObjectType, FromDevDesc = area.FromDevDesc };
        }

        #endregion Private methods
    }
}
