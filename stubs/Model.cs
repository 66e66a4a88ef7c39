// Stand-in for the Tekla Structures Open API (Tekla.Structures.Model): the open model. The folder
// named by the environment variable TEKLA_MODEL is the open model; without it no Tekla is running.
// Its objects are read once from ModelFile.FileName in that folder and kept for the whole process,
// as in a running Tekla session; CommitChanges writes them back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class Model
    {
        public bool GetConnectionStatus()
        {
            return Session.Open() != null;
        }

        public ModelInfo GetInfo()
        {
            Session session = Session.Open();
            return new ModelInfo { ModelPath = session.Folder, ModelName = Path.GetFileName(session.Folder) };
        }

        public ModelObjectSelector GetModelObjectSelector()
        {
            return new ModelObjectSelector();
        }

        public WorkPlaneHandler GetWorkPlaneHandler()
        {
            return new WorkPlaneHandler();
        }

        public ModelObject SelectModelObject(Identifier id)
        {
            Session session = Session.Open();
            ModelObject found = null;
            if (session != null)
                session.Objects.TryGetValue(id.ID, out found);
            return found;
        }

        public bool CommitChanges()
        {
            Session session = Session.Open();
            if (session == null)
                return false;
            ModelFile.Save(session);
            return true;
        }
    }

    public class ModelInfo
    {
        public string ModelPath { get; set; }
        public string ModelName { get; set; }
    }

    public class ModelObjectSelector
    {
        /// <summary>
        /// The model's objects that are of one of the given types or derive from one, in ID order.
        /// </summary>
        public ModelObjectEnumerator GetAllObjectsWithType(Type[] types)
        {
            Session session = Session.Open();
            IEnumerable<ModelObject> all = session == null ? Enumerable.Empty<ModelObject>() : session.Objects.Values;
            return new ModelObjectEnumerator(all.Where(o => types.Any(t => t.IsInstanceOfType(o))).ToList());
        }
    }

    public class ModelObjectEnumerator
    {
        private readonly List<ModelObject> objects;
        private int index = -1;

        internal ModelObjectEnumerator(List<ModelObject> objects)
        {
            this.objects = objects;
        }

        public ModelObject Current
        {
            get { return objects[index]; }
        }

        public bool MoveNext()
        {
            return ++index < objects.Count;
        }

        public int GetSize()
        {
            return objects.Count;
        }
    }

    public class WorkPlaneHandler
    {
        public TransformationPlane GetCurrentTransformationPlane()
        {
            return Session.Open().WorkPlane;
        }

        public bool SetCurrentTransformationPlane(TransformationPlane plane)
        {
            Session.Open().WorkPlane = plane;
            return true;
        }
    }

    /// <summary>
    /// A work plane; the default one is the global coordinate system. The stand-in transforms no
    /// object coordinates by it.
    /// </summary>
    public class TransformationPlane
    {
        internal CoordinateSystem CoordinateSystem { get; private set; }

        public TransformationPlane() : this(new CoordinateSystem()) { }

        public TransformationPlane(CoordinateSystem coordinateSystem)
        {
            CoordinateSystem = coordinateSystem;
        }

        public Matrix TransformationMatrixToGlobal
        {
            get { return new Matrix(CoordinateSystem); }
        }
    }

    /// <summary>
    /// The open model: its folder, its objects by ID, its phases by number and the current work plane.
    /// </summary>
    internal class Session
    {
        private static Session current;

        public string Folder;
        public SortedDictionary<int, ModelObject> Objects = new SortedDictionary<int, ModelObject>();
        public Dictionary<int, Phase> Phases = new Dictionary<int, Phase>();
        public TransformationPlane WorkPlane = new TransformationPlane();
        public int LastId;

        /// <summary>
        /// The model open now, or null while TEKLA_MODEL names no existing folder; a folder other
        /// than the loaded one is read from its file, as when another model is opened.
        /// </summary>
        public static Session Open()
        {
            string folder = Environment.GetEnvironmentVariable("TEKLA_MODEL");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return null;
            folder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar);
            if (current == null || current.Folder != folder)
            {
                current = new Session { Folder = folder };
                ModelFile.Load(current);
            }
            return current;
        }

        public void Add(ModelObject modelObject)
        {
            modelObject.Identifier.ID = ++LastId;
            Objects.Add(LastId, modelObject);
        }

        public bool Contains(ModelObject modelObject)
        {
            ModelObject stored;
            return Objects.TryGetValue(modelObject.Identifier.ID, out stored) && stored == modelObject;
        }
    }
}
