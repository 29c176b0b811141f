/// <summary>
/// A story tutorial scene, by its name: it loads its level.
/// </summary>
public class StoryTutorialSceneController : ComLevelObj
{
	private string m_SceneName;

	public StoryTutorialSceneController(string sceneName)
	{
		m_SceneName = sceneName;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(m_SceneName);
	}
}
