/*
 * Round-trips a location group through dataApp's private SaveLocGroup and the nested
 * BinderLocationGroup, both reached by reflection because dataApp needs WPF to construct. The
 * saved file deserializes to the list of location keys, while a file holding a List<string> is
 * stopped by the binder.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Remote3.Site;
using Xunit;

namespace MELTELIO.SCADA.Tests
{
    /// <summary>
    /// 001's location group files: what <c>dataApp.SaveLocGroup</c> writes is read back through the
    /// binder that the group's connect and edit use.
    /// </summary>
    public class LocationGroupTests
    {
#pragma warning disable SYSLIB0011
        /// <summary>
        /// The binder type is non-public, so CreateInstance is told to use its non-public
        /// constructor, and BinaryFormatter then resolves every type through it.
        /// </summary>
        private static object Read(string path)
        {
            var binder = (SerializationBinder)System.Activator.CreateInstance(typeof(dataApp).GetNestedType("BinderLocationGroup", BindingFlags.NonPublic), true);
            using (var fileStream = System.IO.File.OpenRead(path))
            {
                return new BinaryFormatter { Binder = binder }.Deserialize(fileStream);
            }
        }

        [Fact]
        public void GroupFileWrittenBySaveReadsBackAndOtherTypesAreRefused()
        {
            // A temp file per run, which the finally block removes whether the asserts pass or
            // not.
            var path = Path.GetTempFileName();
            try
            {
                var locGroup = new locGroup();
                locGroup.LocationsGroup.Add(new KeyValuePair<uint, Site>(4711, new Site()));
                locGroup.LocationsGroup.Add(new KeyValuePair<uint, Site>(42, new Site()));
                // The program's data object needs WPF to be built; SaveLocGroup uses only its arguments.
                typeof(dataApp).GetMethod("SaveLocGroup", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(RuntimeHelpers.GetUninitializedObject(typeof(dataApp)), new object[] { locGroup, path });

                // The file holds only the keys, in insertion order: 4711, then 42.
                Assert.Equal(new List<uint> { 4711, 42 }, Read(path));

                using (var fileStream = System.IO.File.Create(path))
                {
                    new BinaryFormatter().Serialize(fileStream, new List<string> { "4711" });
                }
                Assert.Throws<SerializationException>(() => Read(path));
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }
#pragma warning restore SYSLIB0011
    }
}
