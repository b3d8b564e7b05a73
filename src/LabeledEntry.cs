/*
 * Holds a name, category and integer priority fixed by the constructor, exposing them through
 * getters and joining them into one text line.
 */
using UnityEngine;

public class LabeledEntry {
	private int priority;
	private string name;
	private string category;
	public string GetName() {
		return name;
	}
	public string GetCategory() {
		return category;
	}
	public int GetPriority() {
		return priority;
	}
	public LabeledEntry(string name, string category, int priority) {
		this.name = name;
		this.category = category;
		this.priority = priority;
	}
	/// <summary>
	/// For example, name "a", category "b" and priority 3 give "a : b : 3".
	/// </summary>
	public override string ToString() {
		return name + " : " + category + " : " + priority;
	}
}
