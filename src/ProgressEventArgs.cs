/*
 * Event data carrying one integer progress value, fixed at construction.
 */
using System;

internal sealed class ProgressEventArgs : EventArgs {
	int value;

	public ProgressEventArgs(int value) {
		this.value = value;
	}

	public int Value() {
		return value;
	}
}
