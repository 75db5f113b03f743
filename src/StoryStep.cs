/*
 * One story step: an action value plus string key/value pairs, which AddPair appends to a list
 * created by the constructor.
 */
using System;
using PMU.Core;
using Client.Logic.Enums;

internal sealed class StoryStep {
	ListPair<string, string> pairs;
	StoryAction action;

	public StoryStep() {
		pairs = new ListPair<string, string>();
	}

	public StoryAction Action() {
		return action;
	}

	public void Action(StoryAction value) {
		action = value;
	}

	public ListPair<string, string> Pairs() {
		return pairs;
	}

	public void AddPair(string key, string value) {
		pairs.Add(key, value);
	}
}
