/*
 * Keeps the data objects of one application and ties them to a box. Connect records the
 * application id and memory sizes of the box, then creates a box reference for each object in list
 * order, so each object's ID equals its index. Add does the same for a new object while the
 * partition is connected. Disconnect deletes those references, and Load and Save read and write
 * the list as DataContract XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using QuareLor.CBIOS;

namespace QuareLor.DO
{
    /// <summary>
    /// Data objects of one application in a box. Connect creates a reference in the box for each
    /// object, Disconnect deletes them; the list is kept as DataContract XML.
    /// </summary>
    internal class Partition : AppInfo, IPartition
    {
        private List<DataObject> _objects = new List<DataObject>();
        private Cryptobox _box;

        internal Partition()
        {
        }

        public Boolean IsConnected
        {
            get { return _box != null; }
        }

        public void Connect(ICryptobox box)
        {
            var c = (Cryptobox) box;
            SetAppInfo(c.AppID, c.MemorySize.Ram1, c.MemorySize.Ram2, c.MemorySize.Ram3);
            for (var i = 0; i < _objects.Count; i++)
                Reference(c, _objects[i], i);
            // The box is stored only after every reference has been created, so if one fails
            // IsConnected stays false.
            _box = c;
        }

        public Boolean Disconnect()
        {
            if (_box == null)
                return true;
            try
            {
                foreach (var o in _objects)
                {
                    _box.CryptoboxManager.DODeleteReference(_box, o.ID);
                    o.Box = null;
                }
            }
            catch (BellatraException)
            {
                // _box stays set after a failed delete, so Disconnect can be called again; objects
                // handled before the failure already have Box cleared.
                return false;
            }
            _box = null;
            return true;
        }

        public void Load(Stream inputStream)
        {
            // Replaces the whole list; the loaded objects have no Box and ID 0 until Connect
            // creates their references.
            _objects = (List<DataObject>) Serializer().ReadObject(inputStream);
        }

        public void Save(Stream outputStream)
        {
            Serializer().WriteObject(outputStream, _objects);
        }

        /// <summary>
        /// In a connected partition the object gets its reference in the box at once.
        /// </summary>
        public void Add(IDataObject dataobject)
        {
            var o = (DataObject) dataobject;
            if (_box != null)
                Reference(_box, o, _objects.Count);
            _objects.Add(o);
        }

        public IEnumerator<IDataObject> GetEnumerator()
        {
            return _objects.Cast<IDataObject>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            // The result of Disconnect is not checked here.
            Disconnect();
        }

        private static void Reference(Cryptobox box, DataObject o, Int32 id)
        {
            box.CryptoboxManager.DOCreateReference(box, id, (Int32) o.Type, (Int32) o.Ram, o.Offset, (Int32) o.Flags);
            o.ID = id;
            o.Box = box;
        }

        private static DataContractSerializer Serializer()
        {
            // Every non-abstract DataObject subclass in the assembly becomes a known type, so a
            // new data object class is serialized without being listed here.
            var types = typeof(DataObject).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(DataObject)) && !t.IsAbstract);
            return new DataContractSerializer(typeof(List<DataObject>), types);
        }
    }
}
