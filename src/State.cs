/*
 * Lists the screens a menu can be in.
 */
using UnityEngine;

public enum State {
	Start,
	Chapters,
	Levels,
	Options,
	HelpScreen,
	AuthorsScreen,
	Gold,
	};
