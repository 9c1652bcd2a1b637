using System;
using System.Collections.Generic;
using PELTELOR.ElreVia.Core.Components;
using PELTELOR.ElreVia.Core.Objects;
using PELTELOR.ElreVia.Core.LanguageModel;

namespace PELTELOR.ElreVia.Redundancy
{
    /// <summary>
    /// Project object holding redundancy settings plus the default and user-registered redundant
    /// and non-redundant areas.
    /// </summary>
    [ReleasedInterface()]
    public interface IRedundancyObject : IObject, IGenericObject, IArchivable, ICloneable, IComparable, ILanguageModelProvider
    {
        #region Properties

        /// <summary>
        /// Restricts which pages the object shows.
        /// </summary>
        string[] AllowedPages
        {
            get;
            set;
        }

        /// <summary>
        /// Restricts which settings tabs are shown.
        /// </summary>
        string[] AllowedSettingsTabs
        {
            get;
            set;
        }

        bool LocatedHidden
        {
            get;
            set;
        }

        bool LocatedReadonly
        {
            get;
            set;
        }

        string LibraryName
        {
            get;
            set;
        }

        IRedundancySettings Settings
        {
            get;
            set;
        }

        Guid DeviceObjectGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults are kept apart from the user lists so that they can be changed on their own;
        /// changes raise DefaultNonRedundantAreasChanged.
        /// </summary>
        List<INonRedundantArea> DefaultNonRedundantAreas
        {
            get;
            set;
        }

        /// <summary>
        /// Changes to these defaults raise DefaultRedundantAreasChanged.
        /// </summary>
        List<IRedundantArea> DefaultRedundantAreas
        {
            get;
            set;
        }

        List<INonRedundantArea> NonRedundantAreas
        {
            get;
            set;
        }

        List<IRedundantArea> RedundantAreas
        {
            get;
            set;
        }

        /// <summary>
        /// Guids of registered areas, kept in a fixed order.
        /// </summary>
        List<Guid> OrderedRegisteredAreas { get; set; }

        Guid ConfigGuid { get; set; }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// registers redundant area
        /// </summary>
        /// <param name="stStart">start address</param>
        /// <param name="nSize">size</param>
        /// <returns>area id</returns>
        long RegisterRedundantArea(string stStart, long nSize);

        /// <summary>
        /// gets redundant area
        /// </summary>
        /// <param name="id">redundant area id</param>
        /// <returns>redundant area</returns>
        IRedundantArea GetRedundantArea(long id);

        /// <summary>
        /// unregisters redundant area
        /// </summary>
        /// <param name="id">area id to unregister</param>
        /// <returns>success</returns>
        bool UnregisterRedundantArea(long id);

        /// <summary>
        /// unregisters all redundant areas
        /// </summary>
        /// <returns>success</returns>
        bool UnregisterAllRedundantAreas();

        /// <summary>
        /// registers non redundant area
        /// </summary>
        /// <param name="objGuid">guid of non redundant object to register</param>
        /// <returns>area id</returns>
        long RegisterNonRedundantArea(Guid objGuid);

        /// <summary>
        /// gets non redundant area
        /// </summary>
        /// <param name="objGuid">non redundant object guid</param>
        /// <returns>non redundant area</returns>
        INonRedundantArea GetNonRedundantArea(Guid objGuid);

        /// <summary>
        /// unregisters non redundant area
        /// </summary>
        /// <param name="objGuid">non redundant object guid to unregister</param>
        /// <returns>success</returns>
        bool UnregisterNonRedundantArea(Guid objGuid);

        /// <summary>
        /// unregisters all non redundant areas
        /// </summary>
        /// <returns>success</returns>
        bool UnregisterAllNonRedundantAreas();

        /// <summary>
        /// Default redundant areas are registered by start address and size, matching the overload
        /// of UnregisterDefaultRedundantArea that takes both.
        /// </summary>
        long RegisterDefaultRedundantArea(string stStart, long nSize);

        IRedundantArea GetDefaultRedundantArea(long id);

        bool UnregisterDefaultRedundantArea(long id);

        bool UnregisterDefaultRedundantArea(string stStart, long nSize);

        bool UnregisterAllDefaultRedundantAreas();

        /// <summary>
        /// Default non-redundant areas are keyed by name and type, not by guid, so they can be
        /// declared before a matching object exists.
        /// </summary>
        long RegisterDefaultNonRedundantArea(string stName, ObjectType eType);

        INonRedundantArea GetDefaultNonRedundantArea(string stName, ObjectType eType);

        bool UnregisterDefaultNonRedundantArea(long id);

        bool UnregisterDefaultNonRedundantArea(string stName, ObjectType eType);

        bool UnregisterAllDefaultNonRedundantAreas();

        /// <summary>
        /// Checks whether a name and type pair is among the defaults, so callers can avoid adding a
        /// duplicate.
        /// </summary>
        bool IsDefaultNonRedundantArea(string stName, ObjectType eType);

        /// <summary>
        /// Each of these four calls returns object guids, split into local and global GVLs or
        /// programs.
        /// </summary>
        List<Guid> GetLocalGVLs();

        List<Guid> GetGlobalGVLs();

        List<Guid> GetLocalPrograms();

        List<Guid> GetGlobalPrograms();

        #endregion Public methods

        #region Public events

        /// <summary>
        /// notifies that default redundant areas have been changed
        /// </summary>
        event DefaultRedundantAreasChangedEventHandler DefaultRedundantAreasChanged;

        /// <summary>
        /// notifies that default non redundant areas have been changed
        /// </summary>
        event DefaultNonRedundantAreasChangedEventHandler DefaultNonRedundantAreasChanged;

        #endregion Public events
    }

    /// <summary>
    /// Versioned extension interfaces add members without changing the released base contract.
    /// </summary>
    [ReleasedInterface()]
    public interface IRedundancyObject2 : IRedundancyObject
    {
        /// <summary>
        /// When true, the subsequent flag is written only before compiling.
        /// </summary>
        bool WriteSubsequentFlagOnlyBeforeCompile
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Adds a dictionary of custom objects keyed by string; keys must be unique.
    /// </summary>
    [ReleasedInterface()]
    public interface IRedundancyObject3 : IRedundancyObject2
    {
        /// <summary>
        /// Set custom object with key stKey in custom custom object dicitonary. stKey has to be unqiue.
        /// </summary>
        /// <param name="stKey"></param>
        /// <param name="customObject"></param>
        void SetCustomObject(string stKey, object customObject);

        /// <summary>
        /// Get custom object with stKey from custom object dicitonary. If stKey not existing null will be
        /// returned
        /// </summary>
        /// <param name="stKey"></param>
        object GetCustomObject(string stKey);
    }

    [ReleasedInterface()]
    public interface IRedundancyObject4 : IRedundancyObject3
    {
        /// <summary>
        /// When true, pointer checks are turned off.
        /// </summary>
        bool DisablePointerChecks
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Adds removal and enumeration of the custom objects from IRedundancyObject3.
    /// </summary>
    [ReleasedInterface()]
    public interface IRedundancyObject5 : IRedundancyObject4
    {
        /// <summary>
        /// Removes custom object with key stKey in custom custom object dicitonary.
        /// </summary>
        /// <param name="stKey"></param>
        void RemoveCustomObject(string stKey);

        /// <summary>
        /// Returns all custom objects. Every object is saved with its own key in the
        /// returned dictionary.
        /// </summary>
        IDictionary<string, object> CustomObjects
        {
            get;
        }
    }
}
