/*
 * Tracks which UITabButton is selected. TabSelected deselects the previous button unless it is the
 * same one. AddTab registers a button only once and sets it selected only if it is defaultTab.
 */
using UnityEngine;
using System.Collections;
public class UITabs : MonoBehaviour
{
		public UITabButton defaultTab;
		ArrayList alTabs=new ArrayList();

		public void TabSelected(UITabButton tab)
		{
			if (defaultTab != null && defaultTab != tab) defaultTab.OnSelected(false);
			defaultTab = tab;
			defaultTab.OnSelected(true);
		}

		public void AddTab(UITabButton tab)
		{
			int index = alTabs.IndexOf(tab);

			if (index < 0) alTabs.Add(tab);

			if (tab != defaultTab)
				tab.OnSelected(false);
			else
				tab.OnSelected(true);
		}
}
