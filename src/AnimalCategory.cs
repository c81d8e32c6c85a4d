/*
 * Holds a shared static list of category strings plus per-instance version and download fields.
 */
using UnityEngine;
using System.Collections.Generic;


public class AnimalCategory {
	public static List<string> m_AnimalCategory = new List<string>();
	public string AnimalVersion;
	public string versionID;
	public string DownUrl;

}
