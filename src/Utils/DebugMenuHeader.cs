/*
 * Draws the debug menu's top row: one 160-pixel button per component, labelled with its type name,
 * which selects that tab, plus X and Pause/Unpause buttons at the right. Draw returns the selected
 * component, initially the first one, for DebugMenu to render below.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
	public class DebugMenuHeader
	{
		private readonly IEnumerable<DebugMenuComponent> components;
		private readonly DebugMenu debugMenu;

		private DebugMenuComponent target;
		private bool paused;

		public DebugMenuHeader(DebugMenu debugMenu, DebugMenuComponent[] components)
		{
			this.debugMenu = debugMenu;
			this.components = components;
			// An empty array throws here, so DebugMenu needs at least one child component.
			target = components[0];
		}

		public DebugMenuComponent Draw(Rect context)
		{
			Rect bounds = context;
			bounds.width = 160;

			foreach (var component in components) {
				if (GUI.Button(bounds, component.GetType().Name)) {
					target = component;
				}
				bounds.x += bounds.width;
			}

			// Positioned from the width alone; with DebugMenu's layout, X spans Screen.width-105
			// to Screen.width-45, 10 pixels inside the panel box.
			bounds.x = (context.width - 15);
			bounds.width = 60;
			if (GUI.Button(bounds, "X")) {
				debugMenu.IsOpen = false;
			}

			bounds.x -= 65;
			if (paused) {
				if (GUI.Button(bounds, "Unpause")) {
					// Pause changes global timeScale and the paused state is kept only here, so
					// closing the menu leaves the game paused.
					Time.timeScale = 1;
					paused = false;
				}
			} else {
				if (GUI.Button(bounds, "Pause")) {
					Time.timeScale = 0;
					paused = true;
				}
			}

			return target;
		}
	}
}
