using UnityEngine;

/// <summary>
/// A group of check boxes read as one choice: type is 1 + the index of the first box that is on,
/// or 0 when none is, e.g. with the second of three boxes on it is 2.
/// </summary>
public class MCheckType : MonoBehaviour
{
	public UIToggle[] checks;

	public int type
	{
		get
		{
			if (checks != null)
			{
				for (int i = 0; i < checks.Length; i++)
				{
					if (checks[i] != null && checks[i].value)
					{
						return i + 1;
					}
				}
			}
			return 0;
		}
	}
}
