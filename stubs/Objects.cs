// Stand-in for the host platform's core assembly: project objects and the project tree.
using System;
using System.Collections.Generic;

namespace PELTELOR.ElreVia.Core.Objects
{
    public interface IObject
    {
        IMetaObject MetaObject { get; set; }
    }

    public interface IGenericObject { }

    public interface IArchivable { }

    public interface IMetaObject
    {
        int ProjectHandle { get; }
        Guid ObjectGuid { get; }
        Guid ParentObjectGuid { get; }
        string Name { get; }
        IObject Object { get; }
    }

    public interface IApplicationObject : IObject { }

    public interface IGVLObject : IObject { }

    public interface IPOUObject : IObject
    {
        bool IsProgram { get; }
    }

    public interface ITaskObject : IObject
    {
        /// <summary>
        /// Cycle time in milliseconds.
        /// </summary>
        uint Interval { get; }
    }

    public class ApplicationObject : IApplicationObject
    {
        public IMetaObject MetaObject { get; set; }
    }

    public class GVLObject : IGVLObject
    {
        public IMetaObject MetaObject { get; set; }
    }

    public class POUObject : IPOUObject
    {
        public IMetaObject MetaObject { get; set; }
        public bool IsProgram { get; set; }
    }

    public class TaskObject : ITaskObject
    {
        public IMetaObject MetaObject { get; set; }
        public uint Interval { get; set; }
    }

    internal record MetaObject(int ProjectHandle, Guid ObjectGuid, Guid ParentObjectGuid, string Name, IObject Object) : IMetaObject;

    /// <summary>
    /// The host's project tree: the objects of each project, by guid.
    /// </summary>
    public static class ObjectManager
    {
        private static readonly Dictionary<int, Dictionary<Guid, IMetaObject>> s_projects = new Dictionary<int, Dictionary<Guid, IMetaObject>>();

        public static IMetaObject AddObject(int nProjectHandle, Guid parentGuid, string stName, IObject obj)
        {
            if (!s_projects.TryGetValue(nProjectHandle, out Dictionary<Guid, IMetaObject> objects))
            {
                s_projects[nProjectHandle] = objects = new Dictionary<Guid, IMetaObject>();
            }
            obj.MetaObject = new MetaObject(nProjectHandle, Guid.NewGuid(), parentGuid, stName, obj);
            objects[obj.MetaObject.ObjectGuid] = obj.MetaObject;
            return obj.MetaObject;
        }

        public static IMetaObject GetObject(int nProjectHandle, Guid objectGuid)
        {
            return s_projects.GetValueOrDefault(nProjectHandle)?.GetValueOrDefault(objectGuid);
        }

        public static IEnumerable<IMetaObject> GetObjects(int nProjectHandle)
        {
            return s_projects.GetValueOrDefault(nProjectHandle)?.Values ?? (IEnumerable<IMetaObject>)Array.Empty<IMetaObject>();
        }

        /// <summary>
        /// The nearest application above the object, or Guid.Empty for the project's POU pool.
        /// </summary>
        public static Guid GetApplicationGuid(int nProjectHandle, Guid objectGuid)
        {
            IMetaObject parent = GetObject(nProjectHandle, GetObject(nProjectHandle, objectGuid)?.ParentObjectGuid ?? Guid.Empty);
            while (parent != null && !(parent.Object is IApplicationObject))
            {
                parent = GetObject(nProjectHandle, parent.ParentObjectGuid);
            }
            return parent?.ObjectGuid ?? Guid.Empty;
        }
    }
}
