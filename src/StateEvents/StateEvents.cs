/*
 * Declares eleven empty marker classes implementing IStateEvent; they carry no data, so each state
 * request is told apart by its type alone.
 */
using UnityEngine;
using Utils;

namespace StateEvents {
	public class GoToGameboardOneEvent : IStateEvent {}
	public class GoToGameboardTwoEvent : IStateEvent {}
	public class GoToGameboardThreeEvent : IStateEvent {}
	public class GoToGameboardFourEvent : IStateEvent {}
	public class GoToGameboardFiveEvent : IStateEvent {}
	public class GoToTutorialEvent : IStateEvent {}
	public class GoToMultiplayerEvent : IStateEvent {}
	public class GoToMainMenuEvent : IStateEvent {}
	public class GoToIAPMenuEvent : IStateEvent {}
	public class GoToMoreAppsEvent : IStateEvent {}
	public class GoToSettingsMenuEvent : IStateEvent {}
}
