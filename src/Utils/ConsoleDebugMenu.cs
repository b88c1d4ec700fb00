/*
 * A debug-menu tab that records every Unity log message, from OnCreate until destruction, as
 * "[type] message" and draws the entries as 22-pixel label rows. Each Draw drops the oldest
 * entries until the rest fit the given height.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
	public class ConsoleDebugMenu : DebugMenuComponent
	{
		private List<string> logs;

		public override void OnCreate()
		{
			logs = new List<string>();

			Application.logMessageReceived += Application_logMessageReceived;
		}

		protected void OnDestroy()
		{
			Application.logMessageReceived -= Application_logMessageReceived;
		}

		private void Application_logMessageReceived(string condition, string stackTrace, LogType type)
		{
			string log = "[" + type + "] ";
			log += condition;

			logs.Add(log);
		}

		public override void Draw(Rect context)
		{
			Rect bounds = context;
			bounds.height = 22;

			float height = logs.Count * bounds.height;
			// For example, a 200-pixel area fits nine rows (198 px), so a tenth entry (220 px)
			// forces the oldest one out first.
			while (height > context.height)
			{
				logs.RemoveAt(0);
				height = logs.Count * bounds.height;
			}


			for (int i = 0; i < logs.Count; i++)
			{
				GUI.Label(bounds, logs[i]);
				bounds.y += bounds.height;
			}
		}
	}
}
