/*
 * Wraps a UI Image for one cell, showing or hiding it by life state and recoloring it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellView
	{
		public Image Icon;

		public CellView(Image icon, TeamSide cell, LifeState state = LifeState.Disabled)
		{
			Icon = icon;
			Cell = cell;
			ApplyState(state);
		}

		public void ApplyState(LifeState state, Color color = default(Color))
		{
			switch (state)
			{
				case LifeState.Disabled:
					Icon.gameObject.SetActive(false);
					break;

				case LifeState.Alive:
				case LifeState.Dead:
					Icon.gameObject.SetActive(true);
					break;
			}

			// This runs for every state, so a call without a color leaves the icon transparent
			// black.
			Icon.color = color;
			State = state;
		}

		public TeamSide Cell
		{
			get;
			private set;
		}

		public LifeState State
		{
			get;
			private set;
		}
	}
