/*
 * Declares a parameterless void delegate and an internal analytics bridge interface. The interface
 * covers app start and pause, scene starts by id and name, button clicks, level start, win and
 * lose by name and mode, loot gained and spent, and in-app purchase outcomes. It also covers plain
 * and timed named events.
 */
using UnityEngine;
using System.Collections.Generic;
 
namespace AnalytiAll
{
    public delegate void EmptyEventHandler();
	
	
	internal interface INativeBridge
	{
		bool DebugMode { get; set; }
		void StartApp();
		void PauseApp();
		void StartScene(int sceneID, string sceneName);
		void ButtonClick(string buttonName);
		void GameOver(string mode);
		void LootAppend(string name, int volume);
		void LootConsume(string name, int volume, string target);
		void StartLevel(string name, string mode);
		void LevelWin(string name, string mode);
		void LevelLose(string name, string mode);
		void InappShopButtonClick();

		void InappItemButtonClick(string name, string inappItemID);

		void InappPurchaseCompleted(string inappItemID);
		void InappPurchaseFailed(string inappItemID);
		void InappPurchaseCancelled(string inappItemID);
		void InappPurchaseRefunded(string inappItemID);
		void InappPurchaseRestored(bool result);
		
		void LogEvent(string logEventName);
		/// <summary>
		/// This overload attaches string key-value parameters to the named event; the other
		/// overload sends only the name.
		/// </summary>
		void LogEvent(string logEventName, System.Collections.Generic.Dictionary<string, string> data);

		void LogTimedEvent(string timedEventName);
		void LogTimedEvent(string timedEventName, System.Collections.Generic.Dictionary<string, string> data);
		/// <summary>
		/// Takes only the event name, so the timed event to close is identified by that name alone.
		/// </summary>
		void EndTimedEvent(string timedEventName);
	}
}
