/*
 * Plays named frame sequences from a FrameSequences asset onto sprite1, counting time in
 * 0.02-second ticks with a duration per frame. Awake registers every sequence name as LOOP in
 * dics. SetDefaultTimeFrames or SetTimeFrames then supplies a tick array per sequence and takes a
 * backup copy, so changeFrameDuration can rescale from the originals and restoreFrameDuration can
 * undo it. Each Play overload picks a sequence and frame and pushes scale, foot point and image
 * region to sprite1. Update counts ticks, steps with ToNextFrame, fires the callbacks and
 * repaints, and queued keys start when the current sequence runs past its last frame.
 */
using UnityEngine;
public class SeperateAnimationSingle : MonoBehaviour {
	private Transform _transform;
	private Rectangle _rectangle;
	private TouchableObject _touchobject;
	public FrameSequences sequences;
	[Range(0.016f, 5f)]
	public bool autoPlay;
	private float _timeCount;
	private bool _isPlaying;
	private int _sequenceIndex;
	private int _frameIndex;
	/// <summary>
	/// Called from Update with the sequence name whenever the frame just shown is the last one;
	/// under STAY this repeats at every step while the last frame is held.
	/// </summary>
	public System.Action<string> delegateSequenceEnd;
	public System.Action<string,int> delegateSequenceSpecify;
	/// <summary>
	/// Called from ToNextFrame on every step, whether the frame advanced, wrapped or was held at
	/// the end.
	/// </summary>
	public System.Action delegateSequenceChange;
	float footX;
	float footY;
	public Sprite sprite1;
	private int playCount;
	public int changeCount;
    /// <summary>
    /// Keys waiting to play; PlayQueued starts the head when idle, otherwise CheckQueueAndPlay
    /// starts it when the current sequence passes its end.
    /// </summary>
    private System.Collections.Generic.List<string> _queueList = 
		new System.Collections.Generic.List<string>();
	int delta = 2;
	
	/// <summary>
	/// Per sequence name, the number of 0.02-second ticks each frame lasts; changeFrameDuration
	/// rewrites these arrays in place.
	/// </summary>
	private System.Collections.Generic.Dictionary<string,int[]> timeFrames = null;
	/// <summary>
	/// Element-by-element copy of timeFrames made by BackUPTimeFrame, used as the base for scaling
	/// and restoring.
	/// </summary>
	private System.Collections.Generic.Dictionary<string,int[]> backUpTimeFrames = null;
	private int[]  _currentTimeArray;
	/// <summary>
	/// LOOP wraps to frame 0 after the last frame and STAY holds the last frame; ToNextFrame reads
	/// the entry for the current name.
	/// </summary>
	public System.Collections.Generic.Dictionary<string,SeperateAnimation.CAnimation> dics = null;

	public Color color = Color.white;
	/// <summary>
	/// Ticks spent on the current frame; reset to 0 each time Update steps.
	/// </summary>
	int frameStayTime = 0;
	
	/// <summary>
	/// Unity calls Reset when the component is reset in the editor; it only rewinds the play state
	/// and leaves sprite1 as it is.
	/// </summary>
	void Reset () {
		_isPlaying = true;
		_sequenceIndex = 0;
		_frameIndex = 0;
	}
	
	void Awake () {
		_isPlaying = true;
		
		// Returns before dics is built, so it stays null until sequences is set.
		if(sequences == null){
			Debug.Log("null sequences");
			return;
		}
		// Only logged; an empty set still builds an empty dics.
		if (sequences.isEmpty) {
			Debug.LogError ("FrameSequences is Empty");
		}
		dics = new System.Collections.Generic.Dictionary<string, SeperateAnimation.CAnimation>();
		for (int i = 0, needle = sequences.count; i < needle; i++) {
			// Dictionary.Add throws on a repeated sequence name.
			dics.Add( sequences[i].name , SeperateAnimation.CAnimation.LOOP);
		}
	}

	/// <summary>
	/// Gives every frame delta ticks; with the default 2 a frame lasts until frameStayTime reaches
	/// 3, about 0.06 seconds. This or SetTimeFrames must run before any Play, since
	/// refreshCurrentTimeArray reads timeFrames.
	/// </summary>
	public void SetDefaultTimeFrames(){
	
		timeFrames = new System.Collections.Generic.Dictionary<string, int[]>();
		for (int i = 0, needle = sequences.count; i < needle; i++) {
			int frameCount = sequences[i].frameCount;
			string name = sequences[i].name;
			int[] frameTimes = new int[frameCount];
			for (int j = 0; j < frameCount; j++) {
				//default 2
				frameTimes[j] = delta;
			}
			timeFrames.Add(name,frameTimes);
		}
		SetTimeFrames(timeFrames);
	}

	public void SetTimeFrames(System.Collections.Generic.Dictionary<string,int[]> times){

		// Keeps the caller's dictionary itself, so later changeFrameDuration calls rewrite the
		// caller's arrays too.
		timeFrames = times;
		BackUPTimeFrame(timeFrames);
	}

	public void BackUPTimeFrame(System.Collections.Generic.Dictionary<string,int[]> frameTime){

		backUpTimeFrames = new System.Collections.Generic.Dictionary<string, int[]>();
		System.Collections.Generic.Dictionary<string,int[]>.KeyCollection keys = frameTime.Keys; 
		foreach (string key in keys) { 
			int[] tmpArr;
			frameTime.TryGetValue(key,out tmpArr);
			int length = tmpArr.Length;
			// A fresh array per key keeps the backup apart from the arrays that
			// changeFrameDuration mutates.
			int[] tmpNewIntArr = new int[length];
			for(int i =0; i < length ; i ++){
				tmpNewIntArr[i] = tmpArr[i];
			}
			backUpTimeFrames.Add(key, tmpNewIntArr);
		}
	}

	void Start () {
		if (autoPlay) {
			Play ();
		}
	}

	/**
	 * 继续上次播放
	 */
	public void Resume ()
	{
		// Only sets the flag; frame, leftover time and queue stay as Stop left them.
		_isPlaying = true;
	}
	
	/**
	 * 从第0帧开始到结束
	 */
	public void Play ()
	{
		// Restarts at the first sequence's first frame and pushes it to sprite1, so it shows
		// before any Update.
		refreshCurrentTimeArray();
		_isPlaying = true;
		_timeCount = 0;
		
		_frameIndex = 0;
		_sequenceIndex = 0;
		_frameIndex = 0;
		var frame = currentFrame;
		sprite1.currentRegionScale = frame.scale;

		sprite1.useFoot = currentSequence.useFoot;
		sprite1.footX = currentSequence.footX;
		sprite1.footY = currentSequence.footY;
		sprite1.SetImageRegion(frame);
	}

	///3.调整帧持续时间
	public void changeFrameDuration( float multi){
	
		// Each duration becomes the backed-up one times multi, truncated and raised to at least 1:
		// with a backup of 2, multi 1.6 gives 3 and multi 0.3 gives 0, raised to 1. Because the
		// arrays change in place, the cached _currentTimeArray sees the new values at once.
		System.Collections.Generic.Dictionary<string,int[]>.KeyCollection keys = timeFrames.Keys; 
		foreach (string key in keys) { 
			int[] tmpArr;
			timeFrames.TryGetValue(key,out tmpArr);
			int[] oriArr;
			backUpTimeFrames.TryGetValue(key,out oriArr);
			for(int i =0, needle = tmpArr.Length; i < needle  ; i ++){
				tmpArr[i] =(int) (oriArr[i] * multi);
				if(tmpArr[i] < 1){
					tmpArr[i] = 1;
				}
			}
		}
	}

	/// <summary>
	/// Copies the backup values back into the same arrays, undoing any changeFrameDuration.
	/// </summary>
	public void restoreFrameDuration(){

		System.Collections.Generic.Dictionary<string,int[]>.KeyCollection keys = timeFrames.Keys; 
		foreach (string key in keys) { 
			int[] tmpArr;
			timeFrames.TryGetValue(key,out tmpArr);

			int[] oriArr;
			backUpTimeFrames.TryGetValue(key,out oriArr);

			for(int i =0, needle = tmpArr.Length; i < needle  ; i ++){
				tmpArr[i] = oriArr[i];
			}
		}
	}

	///8.1 得到时间数组
	public int[] currentTimeArray{
		get {
			// Filled lazily from timeFrames by the current sequence name and kept until
			// refreshCurrentTimeArray clears it; a missing name is logged and leaves it null.
			if(_currentTimeArray == null && currentFrame  != null){
				bool rst = timeFrames.TryGetValue(currentSequence.name,out _currentTimeArray);
				if(!rst){
					Debug.Log("error no time array " + currentSequence.name);
				}
			}
			return _currentTimeArray;
		}
	}

	public int currentTime {
		get{
			var result = 0;
			int length = currentTimeArray.Length;
			// A frame index past the end wraps with modulo: with 3 durations, frame 4 uses entry
			// 1; an empty array yields 0.
			if(frameIndex >  length -1){
				if(length > 0){
					result = currentTimeArray[frameIndex % length];
				}
			}else{
				result = currentTimeArray[frameIndex];
			}
			return result;
		}
	}

	/// 8.2 update
	public bool refreshCurrentTimeArray(){
		_currentTimeArray = null; // currentTimeArray reads it again by the name of the sequence Play sets
		// The Play overloads ignore this result.
		return	timeFrames.ContainsKey(currentSequence.name);
	}

    public FrameSequences.Sequence currentSequence {
		get {
			return sequences[_sequenceIndex];
		}
	}

    public TextureRegion currentFrame {
		get {
			return currentSequence[_frameIndex];
		}
	}

	/**
	 * 当前帧的索引
	 */
	public int frameIndex {
		get {
			return _frameIndex;
		}
	}

	/**
	 * 当前是否最后帧
	 */
	public bool isLastFrame {
		get {
			return _frameIndex == currentSequence.frameCount - 1;
		}
		
	}

	/// <summary>
	/// Past the end, a STAY sequence holds its last frame and any other wraps; the queue head, if
	/// any, then replaces the sequence at frame 0, so the returned frame can belong to a new
	/// sequence.
	/// </summary>
	public TextureRegion ToNextFrame () {
		
		_frameIndex = _frameIndex + 1 ;
		if (_frameIndex >= currentSequence.frameCount) {
			if(dics[currentSequenceName] == SeperateAnimation.CAnimation.STAY){
				_frameIndex = currentSequence.frameCount - 1;

				if(delegateSequenceChange != null){
					delegateSequenceChange();
				}

			}else{
				_frameIndex = _frameIndex % currentSequence.frameCount;
				if(delegateSequenceChange != null){
					delegateSequenceChange();
				}
			}
			CheckQueueAndPlay();

		}else{
			if(delegateSequenceChange != null){
				delegateSequenceChange();
			}
		}
		return currentFrame;
	}
	
	public void Play (string key, SpriteAnimation.PlayMode mode = SpriteAnimation.PlayMode.FromFrame_0) {
		refreshCurrentTimeArray();
		_isPlaying = true;
		_timeCount = 0;
		// Both modes start key at frame 0, and ForcePlayFromFrame_0 also drops queued keys; the
		// lookup after the switch sets the sequence for every mode.
		switch (mode) {
		case SpriteAnimation.PlayMode.FromFrame_0:
			_sequenceIndex = sequences.IndexOf (key);
			_frameIndex = 0;
			break;
		case SpriteAnimation.PlayMode.ForcePlayFromFrame_0:
			_sequenceIndex = sequences.IndexOf (key);
			_frameIndex = 0;
			_queueList.Clear ();
			break;
		}
		_sequenceIndex = sequences.IndexOf (key);
		if (_sequenceIndex == -1) {
			Debug.LogError ("failed to find " + key);
		}
		_frameIndex = 0;
		sprite1.currentRegionScale = currentFrame.scale;
		sprite1.footX = currentSequence.footX;
		sprite1.footY = currentSequence.footY;
		sprite1.useFoot = currentSequence.useFoot;
		sprite1.SetImageRegion (currentFrame);
	}
	
	/// <summary>
	/// Starts key at frameIndex1 truncated to int; modes other than the two listed keep the current
	/// sequence and frame.
	/// </summary>
	public void Play (string key, float frameIndex1, int delta, SpriteAnimation.PlayMode mode = SpriteAnimation.PlayMode.FromFrame_0) {

		refreshCurrentTimeArray();
		_isPlaying = true;
		_timeCount = 0;
		playCount = 0;
		switch (mode) {
		case SpriteAnimation.PlayMode.FromFrame_0:
			_sequenceIndex = sequences.IndexOf (key);
			_frameIndex = (int)frameIndex1;
			break;
		case SpriteAnimation.PlayMode.ForcePlayFromFrame_0:
			_sequenceIndex = sequences.IndexOf (key);
			_frameIndex = (int)frameIndex1;
			_queueList.Clear ();
			break;
		}
		sprite1.currentRegionScale = currentFrame.scale;
		sprite1.footX = currentSequence.footX;
		sprite1.footY = currentSequence.footY;
		sprite1.useFoot = currentSequence.useFoot;
		sprite1.SetImageRegion (currentFrame);
	}
	
	/// <summary>
	/// Appends key times times; when idle the first queued key starts now and leaves the queue,
	/// otherwise it waits for the current sequence to pass its end.
	/// </summary>
	public void PlayQueued(string key, int times = 1){
		for(int i = 0;i < times;++i){
			_queueList.Add(key);
		}
		if(!_isPlaying){
			Play(_queueList[0],SpriteAnimation.PlayMode.FromFrame_0);
			_queueList.RemoveAt(0);
		}
	}

	public void ClearQueue(){
		_queueList.Clear();
	}
	
	public string currentSequenceName {
		get {
			return currentSequence.name;
		}
	}

	/**
	 * 是否当前正在播放
	 */
	public bool isPlaying {
		get {
			return _isPlaying;
		}
	}

	/**
	 * 停止播放
	 */
	public void Stop () {
		// Frame, leftover time and queue are kept, so Resume continues where playback stopped.
		_isPlaying=false;
	}

	/// <summary>
	/// Pops one key per end of a sequence, so a key queued several times plays once per pass.
	/// </summary>
	private void CheckQueueAndPlay(){

		if (_queueList.Count == 0) {
			return;
		}
		Play (_queueList [ 0], SpriteAnimation.PlayMode.FromFrame_0);
		_queueList.RemoveAt(0);
	}
	
	void Update () {
		if (_isPlaying) {
			_timeCount+=Time.deltaTime;
			
			if (_timeCount>0.02f) {
				
				// Time is used in whole 0.02-second ticks and the remainder is carried: with 0.05
				// accumulated, 2 ticks are added and 0.01 stays.
				int currentFrameDelta=(int)(_timeCount/0.02f);
				_timeCount-=currentFrameDelta*0.02f;
				
				frameStayTime += currentFrameDelta;
				
				// Strictly greater, so a duration of 2 shows the frame for 3 ticks.
				if (frameStayTime > currentTime){
					frameStayTime=0;
					
					var frame = ToNextFrame ();

					// Checked after stepping, so it refers to the frame now shown.
					if (isLastFrame) {
						if(delegateSequenceEnd != null){
							delegateSequenceEnd(currentSequenceName);
						}
					}

					if(delegateSequenceSpecify != null){
						delegateSequenceSpecify(currentSequenceName,_frameIndex);
					}

					//2.中心点的矫正
					sprite1.currentRegionScale = frame.scale;
					sprite1.useFoot = currentSequence.useFoot;
					sprite1.footX = currentSequence.footX;
					sprite1.footY = currentSequence.footY;

					sprite1.SetImageRegion (frame);
					// color is applied only when a step happens, so a change to it appears at the
					// next frame step.
					sprite1.SetColor (color.r, color.g, color.b, color.a);
				}
			}
		}
	}
	
	/**
	 * sprite控件的缓存transform
	 */
	public Transform transform {
		get {
			// Caches base.transform on first use and serves it to callers typed as this class.
			if (_transform == null) {
				_transform = base.transform;
			}
			return _transform;
		}
	}
	
	/**
	 * 相当world坐标
	 */
	public Vector2 Position {
		get {
			var pos = transform.position;
			return new Vector2 (pos.x, pos.y);
		}
		set {
			// Only x and y change; z is kept from the current position.
			transform.position = new Vector3 (value.x, value.y, transform.position.z);
		}
	}
	
	/**
	 * 相对parent坐标
	 */
	public Vector2 LocalPosition {
		get {
			var pos = transform.localPosition;
			return new Vector2 (pos.x, pos.y);
		}
		set {
			transform.localPosition = new Vector3 (value.x, value.y, transform.localPosition.z);
		}
	}
	
	/**
	 * 控件的Rect区域
	 */
	public Rectangle rectangle {
		get {
			if (_rectangle == null) {
				// GetComponent is tried again on each read while the component is missing.
				_rectangle = GetComponent<Rectangle> ();
			}
			return _rectangle;
		}
	}
	
	/**
	 * 控件上的点击区域，如果控件上没有挂TouchableObject则取值为空
	 */
	public TouchableObject touchableObject {
		get {
			if (_touchobject == null) {
				_touchobject = GetComponent<TouchableObject> ();
			}
			return _touchobject;
		}
	}

	void OnDrawGizmosSelected () {
		
	}
}
