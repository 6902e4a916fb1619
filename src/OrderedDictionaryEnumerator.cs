/*
 * Wraps an enumerator over string-keyed JsonData pairs behind the non-generic
 * IDictionaryEnumerator interface. MoveNext and Reset are forwarded to it, and the read-only
 * properties each read its current pair on demand, so they hold data only after MoveNext returns
 * true.
 */
using System.Collections;
using System.Collections.Generic;

class OrderedDictionaryEnumerator : IDictionaryEnumerator
{

	IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;
	
	
	public OrderedDictionaryEnumerator (
		IEnumerator<KeyValuePair<string, JsonData>> enumerator) {
		
		list_enumerator = enumerator;
	}

	#region IDictionaryEnumerator and IEnumerator Properties

	public object Current {
		get { return this.Entry; }
	}
	
	public DictionaryEntry Entry {
		get {
			KeyValuePair<string, JsonData> curr = list_enumerator.Current;
			// A new entry is built on every read, and Current returns it boxed.
			return new DictionaryEntry (curr.Key, curr.Value);
		}
	}

	public object Key {
		get { return list_enumerator.Current.Key; }
	}

	public object Value {
		get { return list_enumerator.Current.Value; }
	}
	
	#endregion

	#region IEnumerator Methods

	public bool MoveNext () {

		return ((IEnumerator)list_enumerator).MoveNext ();
	}

	public void Reset() {
		((IEnumerator)list_enumerator).Reset ();
	}
	
	#endregion
	
}
