using Neuron;
using UnityEngine;


/// <summary>
/// This class will load the main UI scene of the neuron framework.
/// </summary>
public class SceneLoader : MonoBehaviour {
    public SceneLoader()
    {
    }
    void Start () 
    {

        // The camera is set up before the first screen is built.
        this.SetupCamera();

        //init the neuron scene manager
        CSceneManager.Instance().RegisterNameSpace("Testing");
        CSceneManager.Instance().NavigateToScreen("NeuronTest");

        /* Set Hook to unity UI System */
        // this game object name is hooked with the Unity native interface
        gameObject.name = "NeuronTest";
        CRenderScene renderScene = CSceneManager.Instance().CurrentScene();


        // Set the root gameobject
        if (renderScene.mParGONeeded)
            renderScene.GetParGameObject().transform.SetParent(gameObject.transform);
        else
            renderScene.GetGameObject().transform.SetParent(gameObject.transform);

    }


    public void SetupCamera()
    {
        GameObject go = GameObject.FindWithTag("MainCamera");
        Camera cam = go.GetComponent<Camera>();

        // It is important to set the orthographic projection matrix manually, since the unity canvas
        //  renderer seems to strictly depend on it !
        cam.projectionMatrix = Matrix4x4.Ortho(0.0f, 1024.0f, 768.0f, 0.0f, 0.3f,1000.0f);
        cam.orthographicSize = Screen.height/2.0f;
        cam.orthographic = true;
        cam.backgroundColor = Color.black;
        cam.depth = 0f;
        cam.enabled = true;
        cam.cullingMask = 1;   // 2 BGLayer, 4 UILayer -- 1 is for defauly which posstion renders the whole 3d canvas at the very end

        // add a canvas to the camera. -- this canvas will automatically render all the ui elements in the UILayer with
        //   correct sorting order    
        go.AddComponent<Canvas>();
    }

    void Update ()
    {
        // Input is processed first, then timers, then animations, so the frame's events are seen
        // before things move.
        CEventManager.Instance().UpdateInputEvents();
        CTimeManager.Instance().Update(Time.deltaTime, true);

        CAnimationManager.Instance().PerformAnimations(Time.deltaTime, true);
	}


}
