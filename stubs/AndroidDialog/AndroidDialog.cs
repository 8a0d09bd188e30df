// Stand-in for the Android native dialog plug-in (device service): a yes/no dialog that waits for the host's answer, then dispatches "complete".
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidDialogResult { YES, NO }

public delegate void DataEventHandlerFunction(CEvent e);

/// An event from a dispatcher: data carries the answer (an AndroidDialogResult for "complete").
public class CEvent
{
	public CEvent(string name, object data, object dispatcher)
	{
		this.name = name;
		this.data = data;
		this.dispatcher = dispatcher;
	}

	public string name { get; private set; }
	public object data { get; private set; }
	public object dispatcher { get; private set; }
}

public class AndroidDialog
{
	static readonly List<AndroidDialog> open = new List<AndroidDialog>();
	readonly List<KeyValuePair<string, DataEventHandlerFunction>> listeners = new List<KeyValuePair<string, DataEventHandlerFunction>>();

	AndroidDialog(string title, string message)
	{
		this.title = title;
		this.message = message;
	}

	public string title { get; private set; }
	public string message { get; private set; }

	/// Host side: the open dialog waiting for an answer (the latest if several), or null.
	public static AndroidDialog Current
	{
		get { return open.Count == 0 ? null : open[open.Count - 1]; }
	}

	/// Opens a yes/no dialog; it stays open until the host answers it.
	public static AndroidDialog Create(string title, string message)
	{
		Host.Log?.WriteLine("AndroidDialog: \"" + title + "\" \"" + message + "\"");
		AndroidDialog dialog = new AndroidDialog(title, message);
		open.Add(dialog);
		return dialog;
	}

	public void addEventListener(string eventName, DataEventHandlerFunction handler)
	{
		listeners.Add(new KeyValuePair<string, DataEventHandlerFunction>(eventName, handler));
	}

	public void removeEventListener(string eventName, DataEventHandlerFunction handler)
	{
		int i = listeners.FindIndex(l => l.Key == eventName && Equals(l.Value, handler));
		if (i >= 0) listeners.RemoveAt(i);
	}

	/// Host side: the user's answer. Closes the dialog and dispatches "complete" with the answer to
	/// the listeners registered at that moment.
	public void Answer(AndroidDialogResult result)
	{
		if (!open.Remove(this)) throw new InvalidOperationException("This dialog is not open.");
		Host.Log?.WriteLine("AndroidDialog: answered " + result);
		CEvent e = new CEvent("complete", result, this);
		foreach (KeyValuePair<string, DataEventHandlerFunction> l in listeners.ToArray())
		{
			if (l.Key == "complete" && l.Value != null) l.Value(e);
		}
	}
}
