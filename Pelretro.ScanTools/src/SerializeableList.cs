/*
 * Keeps a list of items that can be written to a file with BinaryFormatter and read back. Each
 * item's BeforeSerialization hook runs before writing and its AfterSerialization hook after
 * reading. Save replaces any existing file. Load swaps in the file's list and, by default, deletes
 * the file afterwards. On failure, both show an error dialog unless the process runs as a service,
 * in which case the exception goes to EM_Exception.Rethrow.
 */
using static Pelretro.Dialogs.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Pelretro.ScanTools {

    public class SerializeableList<T> : IEnumerable<T> where T : SerializeableMember
    {

        /// <summary>
        /// Load replaces this reference with a newly deserialized list, so anything holding the old
        /// list keeps seeing the old contents.
        /// </summary>
        protected List<T> items;
        public SerializeableList()
        {
            items = new List<T>();
        }

        public void Add(T data)
        {
            items.Add(data);
        }
        public T this[int index]
        {
            get
            {
                return ((T)items[index]);
            }
            set
            {
                items[index] = value;
            }
        }

        public int Count
        {
            get
            {
                return (items.Count);
            }
        }
        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }


        public T Find(Predicate<T> match)
        {
            return (items.Find(match));
        }




        /// <summary>
        /// Because the old file is deleted first, a failure later in this method leaves no earlier
        /// copy on disk.
        /// </summary>
        public void Save(string FilePath)
        {
            try
            {
                //remove existing file
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }

                foreach (T one in items)
                {
                    // These hooks run before the stream is opened; an exception from one goes to
                    // the catch below after the old file is already deleted.
                    one.BeforeSerialization();
                }

                //save to file
                using (Stream stream = File.Open(FilePath, FileMode.Create))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The inner List<T> is serialized, not this wrapper, which is why Load casts
                    // the result back to List<T>.
                    bf.Serialize(stream, items);
                }
            }
            catch (Exception ex)
            {
                //show dialog box only if not running as service
                //otherwise rethrow exception
                if (!ProcessInfo.RunningAsService)
#pragma warning disable CS0618 // Typ oder Element ist veraltet
                    Pelretro.Dialogs.MessageBox.ShowDialog(MessageBoxButtons.OK, MessageBoxButtons.OK, "", TCORE.ErrorSavingData, String.Format(TCORE.ErrorSavingDataLong, Environment.NewLine, EM_Exception.GetFullMessage(ex)));
#pragma warning restore CS0618 // Typ oder Element ist veraltet
                else
                    EM_Exception.Rethrow(ex);
            }
        }


        /// <summary>
        /// If the file does not exist, nothing happens and the current items stay as they are.
        /// </summary>
        public void Load(string FilePath, bool DeleteAfterLoad = true)
        {
            if (File.Exists(FilePath))
            {
                try
                {
                    //load serialized items
                    using (Stream stream = File.Open(FilePath, FileMode.Open))
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        // If deserialization or the cast throws, items is never reassigned and the
                        // previous list remains.
                        items = (List<T>)bf.Deserialize(stream);
                    }

                    //call after serialization for each item
                    foreach (var item in items)
                    {
                        item.AfterSerialization();
                    }

                    //delete file after load, if requested
                    if (DeleteAfterLoad)
                    {
                        // This is reached only after every AfterSerialization call returns, so any
                        // failure while loading keeps the file on disk.
                        File.Delete(FilePath);
                    }
                }
                catch (Exception ex)
                {
                    //show dialog box only if not running as service
                    //otherwise rethrow exception
                    if (!ProcessInfo.RunningAsService)
#pragma warning disable CS0618 // Typ oder Element ist veraltet
                        Pelretro.Dialogs.MessageBox.ShowDialog(MessageBoxButtons.Yes | MessageBoxButtons.No, MessageBoxButtons.Yes, "", TCORE.ErrorLoadingData, String.Format(TCORE.ErrorLoadingDataLong, Environment.NewLine, Pelretro.EM_Exception.GetFullMessage(ex)));
#pragma warning restore CS0618 // Typ oder Element ist veraltet
                    else
                        Pelretro.EM_Exception.Rethrow(ex);
                }
            }
        }


        public IEnumerator<T>
                 GetEnumerator()
        {
            // This enumerates the live inner list, so calling Add or RemoveAt inside a foreach
            // makes the enumerator throw InvalidOperationException.
            return ((IEnumerator<T>)items.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (GetEnumerator());
        }
    }
}
