/// <summary>
/// Two callback signatures: one takes two ints, and the other takes nothing and returns a bool.
/// </summary>
public delegate void ListenSemaphore(int semphore, int newsemphore);
public delegate bool LoadFinishCheck ();
