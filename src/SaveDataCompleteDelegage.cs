/*
 * Two completion callback signatures that share their first four parameters; the first also takes
 * a firstReinstall flag.
 */
using UnityEngine;

public delegate void SaveDataCompleteDelegage(bool success, bool accepted, string data, int newVersion, bool firstReinstall);

public delegate void SavegameVersionCompleteDelegage(bool success, bool accepted, string data, int newVersion);
