/*
 * Adapts an enumerator of string/JsonData pairs to the non-generic IDictionaryEnumerator, so
 * ordered JSON object members can be walked as DictionaryEntry values. Every property reads the
 * wrapped enumerator's current pair, and MoveNext and Reset pass straight through, so all position
 * state lives in the wrapped enumerator.
 */
using System.Collections.Generic;
using System.Collections;

namespace LitJson
{
    internal class OrderedDictionaryEnumerator : IEnumerator, IDictionaryEnumerator
    {
        IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;

        public object Current {
            get { return Entry; }
        }

        public DictionaryEntry Entry {
            get {
                KeyValuePair<string, JsonData> curr =
                    list_enumerator.Current;
                // A new DictionaryEntry is built on every read. Current returns that entry boxed
                // as an object.
                return new DictionaryEntry(curr.Key, curr.Value);
            }
        }

        public object Key {
            get { return list_enumerator.Current.Key; }
        }

        public object Value {
            get { return list_enumerator.Current.Value; }
        }

        public OrderedDictionaryEnumerator (
            IEnumerator<KeyValuePair<string, JsonData>> enumerator)
        {
            list_enumerator = enumerator;
        }

        public bool MoveNext ()
        {
            return list_enumerator.MoveNext ();
        }

        public void Reset ()
        {
            list_enumerator.Reset ();
        }
    }
}
