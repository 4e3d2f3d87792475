using System;

namespace EvvaTor
{
	/// <summary>
	/// Informiert den FormController über geänderte Auswahl in ComboBox.
	/// </summary>
	public delegate void OnTALDENOComboSelectionChanged(TALDENODataEvent e);

	/// <summary>
	/// Informiert den FormController über Änderungen im DataTree.
	/// </summary>
	public delegate void OnTALDENOTreeSelectionChanged(object sender, TALDENODataEvent e);

	/// <summary>
	/// Informiert den FormController nachdem Daten importiert wurden.
	/// </summary>
	public delegate void OnDataChangedEventHandler();

	/// <summary>
	/// Multithreading Delegate
	/// </summary>
	internal delegate void ShowEndeDelegate(string msg);
	
	/// <summary>
	/// Multithreading Delegate
	/// </summary>
	internal delegate void ShowFileDelegate(string filename);

	/// <summary>
	/// Signature for error logging: a message, the exception behind it, and whether the message
	/// should also be shown to the user.
	/// </summary>
	public delegate void WriteToErrolog(string msg, Exception ex, bool showForUser);

}
