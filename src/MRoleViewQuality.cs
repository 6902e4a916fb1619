/*
 * Shows a rating as lit stars: SetQuality(3) on five stars activates the first three and hides the
 * other two.
 */
using UnityEngine;
using EGame.UI;

public class MRoleViewQuality : MonoBehaviour
{
		public  GameObject[] starList;

		public  void SetQuality(int aVal)
		{
				for (int i = 0; i < starList.Length; ++i)
				{
						Util.Deactivate(starList[i].transform);
                        if (i < aVal)
                        {
                            Util.Activate(starList[i].transform);
                        }
				}
		}
}
