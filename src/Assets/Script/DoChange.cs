/*
 * Declares a callback type that takes a character name key string.
 */
using UnityEngine;

public delegate void DoChange(string characterNameKey);
