/*
 * Leaves a finished round. It shows the loading cover, records mission progress when the mission
 * was completed, and clears in-game singletons, caches and bundles. It then loads either the
 * end-cinematic scene or the menu scene. The progress block reads StageDataManager.selectData, so
 * it must stay ahead of the teardown that nulls it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadMenuLevelControllItem : CControllItem
{
    public LoadMenuLevelControllItem(string name, GameMockData d)
    {
        this.name = name;
        this.data = d;
    }

    public override void AddResourceItem()
    {

    }

    public override IEnumerator LoadResource()
    {
        yield return null;
    }

    public override void Do()
    {
        base.Do();

        // The loading animation and background are shown before anything is torn down.
        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.IsBgLoaded = false;
        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetCoverVisible(false);
        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowLoadingAnimationAndBg();
        bool showmovie = false;

        if(RuntimeProfile.isMissionComplete)
        {
            // A cinematic is queued only when the selected stage's word item has EndCinema; its
            // background and text go through MovieController's static fields before the scene
            // change.
            if (StageDataManager.selectData != null && CinemaExistType.EndCinema == StageDataManager.selectData.wordItem.cinemaExistType)
            {
                GameWordItem word = StageDataManager.selectData.wordItem;
                MovieController.type = word.cinematicsBg;
                MovieController.words = word.cinematicsWord;
				showmovie = true;
            }
						
			// With no selected stage this default is used, so a new stage is still added after the
			// win.
			LevelLineType lastType = LevelLineType.LEVEL_RANDOM_LINE;
			if( StageDataManager.selectData != null)
			{
				lastType = StageDataManager.selectData.levelLineType;
				// Mission indices 5, 8 and 4 each set their own profile flag; any other index sets
				// none.
				if (StageDataManager.selectData.wordItem.missionIndex.Equals("5"))
				{
					LanrinixProfile.IsMission5Finshed = true;
				}
				else if (StageDataManager.selectData.wordItem.missionIndex.Equals("8"))
				{
					LanrinixProfile.IsMission8Finished = true;
				}
				else if(StageDataManager.selectData.wordItem.missionIndex.Equals("4"))
				{
					LanrinixProfile.IsMission4Finshed = true;
				}
				// A bonus-line stage counts as one more boss.
				if (StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_BONUS_LINE)
				{
					LanrinixProfile.BossNumber++;
				}
				// The finished stage is removed, then a stage is added from its line type, then
				// stage data is saved.
				StageDataManager.RemoveStage(StageDataManager.selectData);
			}
			StageDataManager.AddStageAfterWin(lastType);
			StageDataManager.SaveStageData();
		}

        SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.gameObject.SetActive(false);
        SingletonMonoBehaviour<InGameRoot>.instance.gunCamera.gameObject.SetActive(false);
        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.gameObject.SetActive(false);
        GameAudioAssist.bgSource = null;

        // Static instances and caches are nulled here, so anything that reads them must run
        // earlier in this method.
        Pool.INSTANCE = null;
        GameInstance.INSTANCE = null;
        StageDataManager.selectData = null;
        BgSettor.cachedSceneObject = null;
        LanrinixResourceManager.DoReleaseAll();
        CBundleResourcesManager.INSTANCE.DoReleaseAll();

        // DestroyImmediate removes the audio manager's object now rather than at the end of the
        // frame.
        GameObject.DestroyImmediate(AudioManager.INSTANCE.gameObject);

        if(showmovie) {
            MovieController.movieFrom = MovieFrom.MovieFromGameEnd;
            Application.LoadLevel("_movie");
        } else {
            LoadingScene.ShowLoadLevel("_menu");
        }
    }
}
