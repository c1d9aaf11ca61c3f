/*
 * Runs a lesson as a numbered step state: a click is raycast from the mouse, and a hit object
 * tagged "UI" is mapped by name to a step code. DoStep then hides the shared UI, objects and
 * lights and turns on the set for that code. The thousands digit of the code picks one of three
 * ClassStep panels. HideClickUI saves which ClickUI objects were active into ClickUIBool just
 * before hiding them. DoStep reads slot 4 of that record to decide whether objects from the
 * previous step survive. Start shows the initial step 1000.
 */
using UnityEngine;

namespace QuasaZa
{
    public class Class720301 : ClassProcess
    {
        // Use this for initialization
        void Start()
        {
            // Players get the teacher UI hidden; any other identity instead has the ZoomUI
            // transforms passed to CourseUIZoomControl.UIZoom.
            if (Singleton<UserManager>.Instance.identity == Identity.Player)
                HideTeacherUI();
            else
                CourseUIZoomControl.UIZoom(ZoomUI);
            // The field step starts at 1000, so the first view is case 1000: ActiveObjects[0] with
            // the base light Lights[9].
            DoStep(step);
        }

        /// <summary>
        /// 记录每个角有没有按下
        /// </summary>
        bool[] ClickUIBool = new bool[10];
        /// <summary>
        /// the class index
        /// </summary>
        private string classIndex = "720301";
        /// <summary>
        /// the current step
        /// </summary>
        private int step = 1000;

        //所有UI
        public GameObject[] ClickUI;
        /// <summary>
        /// Indexed 0 to 9 by DoStep: entry 0 for step 1001, entries 1 to 9 for steps 2002 to 2010.
        /// </summary>
        public GameObject[] ExplainUI;
        /// <summary>
        /// Must hold at least 15 entries, since step 2010 turns on AudioUI[14].
        /// </summary>
        public GameObject[] AudioUI;
        public GameObject[] ClassStep;
        /// <summary>
        /// Indices 0 to 3 are used: 0 for steps 1000 and 1001, 1 for step 1002, 2 for step 2000, 3
        /// for steps 2001 to 2010.
        /// </summary>
        public GameObject[] ActiveObjects;
        /// <summary>
        /// Must hold at least 10 entries: Lights[9] is the base light turned on for most steps, and
        /// Lights[0] to Lights[8] belong to steps 2002 to 2010.
        /// </summary>
        public GameObject[] Lights;

        public Transform[] ZoomUI;
        /// <summary>
        /// Button entry point; it takes the step from whatever is under the mouse, not from the
        /// button itself.
        /// </summary>
        public void OnBtn()
        {
            getStepByUI();
        }
        void getStepByUI()
        {


            // Camera.main must resolve to a camera, or building the ray fails.
            Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit _hit;
            // A click that hits no collider changes nothing and runs no step.
            if (Physics.Raycast(_ray, out _hit))
            {
                GameObject _gameObject = _hit.transform.gameObject;
                // A hit without the "UI" tag leaves step unchanged, so the current step is simply
                // redrawn at the end if it is below 9999.
                if (_gameObject.transform.tag.Equals("UI"))
                {
                    // Names are compared in lower case, so "Home" and "home" match. Both of these
                    // codes are 9999 or more, so the check below skips DoStep for them. After
                    // resetcamera, step stays at 10000, so later clicks on untagged objects redraw
                    // nothing until a tip is chosen.
                    if (_gameObject.name.ToLower().Equals("home")) { step = 9999; BackToLobby(); }
                    if (_gameObject.name.ToLower().Equals("resetcamera")) { step = 10000; ResetCamera(); }
                    // Tip numbers do not follow step order: tip1 gives 1001, tip2 2000, tip3 3000,
                    // tip4 1002, tip5 to tip14 give 2001 to 2010, and tip15 and tip16 give 3001
                    // and 3002. An unmatched name keeps the previous step.
                    switch (_gameObject.name.ToLower())
                    {
                        case "tip1":
                            step = 1001;
                            break;
                        case "tip2":
                            step = 2000;
                            break;
                        case "tip3":
                            step = 3000;
                            break;
                        case "tip4":
                            step = 1002;
                            break;
                        case "tip5":
                            step = 2001;
                            break;
                        case "tip6":
                            step = 2002;
                            break;
                        case "tip7":
                            step = 2003;
                            break;
                        case "tip8":
                            step = 2004;
                            break;
                        case "tip9":
                            step = 2005;
                            break;
                        case "tip10":
                            step = 2006;
                            break;
                        case "tip11":
                            step = 2007;
                            break;
                        case "tip12":
                            step = 2008;
                            break;
                        case "tip13":
                            step = 2009;
                            break;
                        case "tip14":
                            step = 2010;
                            break;
                        case "tip15":
                            step = 3001;
                            break;
                        case "tip16":
                            step = 3002;
                            break;
                    }
                }


                if (step < 9999)
                    DoStep(step);

            }

        }
        /// <summary>
        /// Works from its argument, not the field step; callers in this class pass the field.
        /// </summary>
        public void DoStep(int step)
        {

            // Must run first, because it stores the pre-call activity of ClickUI into ClickUIBool,
            // which the checks below read.
            HideClickUI();
            HideExplainUI();
            // For every step except 2000, all objects and lights are cleared and the base light
            // Lights[9] comes back on.
            if (step != 2000)
            {
                HideActiveObjects();
                HideLights();
                Lights[9].SetActive(true);
            }
            // If ClickUI[4] was not showing before this call, objects are hidden even for step
            // 2000, so only a repeated 2000 keeps the previous objects.
            if (!ClickUIBool[4])
                HideActiveObjects();
            // The code band picks the panel: below 2000 gives ClassStep[0], 2000 to 2999 gives
            // ClassStep[1], 3000 and above gives ClassStep[2]. For example, 2005 shows
            // ClassStep[1].
            if (step < 2000)
            {
                ClassStep[0].SetActive(true);
                ClassStep[1].SetActive(false);
                ClassStep[2].SetActive(false);
            }
            else if (step >= 2000 && step < 3000)
            {
                ClassStep[1].SetActive(true);
                ClassStep[0].SetActive(false);
                ClassStep[2].SetActive(false);
            }
            else if (step >= 3000)
            {
                ClassStep[2].SetActive(true);
                ClassStep[0].SetActive(false);
                ClassStep[1].SetActive(false);
            }
            // Every step used here is below 4000, so ClickUI[0] and ClickUI[1] always reappear and
            // ClickUI[2] stays hidden. ClickUI needs at least six entries and, because ClickUIBool
            // has ten slots, at most ten.
            if (step < 4000)
            {
                ClickUI[0].SetActive(true);
                ClickUI[1].SetActive(true);
                ClickUI[2].SetActive(false);
            }
            switch (step)
            {
                case 1000:
                    ActiveObjects[0].SetActive(true);
                    Lights[9].SetActive(true);
                    HideAudioUI();
                    break;
                case 1001:
                    HideAudioUI();
                    ExplainUI[0].SetActive(true);
                    AudioUI[0].SetActive(true);
                    ClickUI[3].SetActive(true);
                    AudioUI[1].SetActive(false);
                    AudioUI[2].SetActive(false);
                    AudioUI[3].SetActive(false);
                    AudioUI[4].SetActive(false);
                    ActiveObjects[0].SetActive(true); 
                    Lights[9].SetActive(true);
                    break;
                case 1002:
                    ClickUI[3].SetActive(true);
                    HideAudioUI();
                    ActiveObjects[1].SetActive(true); 
                    Lights[9].SetActive(true);
                    break;
                // Acts as a toggle. From another step, ClickUI[4] was hidden, so the objects are
                // cleared, ActiveObjects[2] and ClickUI[4] are shown. Choosing 2000 again finds
                // ClickUI[4] was active, so it keeps the previous objects and lights and hides
                // ClickUI[4]. A third choice shows ActiveObjects[2] again.
                case 2000:
                    if (ClickUIBool[4])
                    {
                        ClickUI[4].SetActive(false);
                    }
                    else
                    {
                        HideActiveObjects();
                        ActiveObjects[2].SetActive(true);
                        ClickUI[4].SetActive(true);
                        HideAudioUI();
                    }
                    break;
                // Shows ActiveObjects[3] under the base light only, with AudioUI[5].
                case 2001:
                    ClickUI[4].SetActive(true);
                    ActiveObjects[3].SetActive(true);
                    Lights[9].SetActive(true);
                    HideAudioUI();
                    AudioUI[5].SetActive(true);
                    break;
                // Steps 2002 to 2010 follow one pattern: for step 2000+k, it shows ExplainUI[k-1],
                // Lights[k-2] and AudioUI[k+4]. For example, 2005 gives ExplainUI[4], Lights[3]
                // and AudioUI[9]; Lights[9] also stays on from the reset above.
                case 2002:
                    ClickUI[4].SetActive(true);
                    ActiveObjects[3].SetActive(true);
                    ExplainUI[1].SetActive(true);
                    Lights[0].SetActive(true);
                    HideAudioUI();
                    AudioUI[6].SetActive(true);
                    break;
                case 2003:
                    ClickUI[4].SetActive(true);
                    ActiveObjects[3].SetActive(true);
                    ExplainUI[2].SetActive(true);
                    Lights[1].SetActive(true);
                    HideAudioUI();
                    AudioUI[7].SetActive(true);
                    break;
                case 2004:
                    ClickUI[4].SetActive(true);
                    ActiveObjects[3].SetActive(true);
                    ExplainUI[3].SetActive(true);
                    Lights[2].SetActive(true);
                    HideAudioUI();
                    AudioUI[8].SetActive(true);
                    break;
                case 2005:
                    ClickUI[4].SetActive(true);
                    ActiveObjects[3].SetActive(true);
                    ExplainUI[4].SetActive(true);
                    Lights[3].SetActive(true);
                    HideAudioUI();
                    AudioUI[9].SetActive(true);
                    break;
                case 2006:
                    ClickUI[4].SetActive(true);
                    ActiveObjects[3].SetActive(true);
                    ExplainUI[5].SetActive(true);
                    Lights[4].SetActive(true);
                    HideAudioUI();
                    AudioUI[10].SetActive(true);
                    break;
                case 2007:
                    ClickUI[4].SetActive(true);
                    ActiveObjects[3].SetActive(true);
                    ExplainUI[6].SetActive(true);
                    Lights[5].SetActive(true);
                    HideAudioUI();
                    AudioUI[11].SetActive(true);
                    break;
                case 2008:
                    ClickUI[4].SetActive(true);
                    ActiveObjects[3].SetActive(true);
                    ExplainUI[7].SetActive(true);
                    Lights[6].SetActive(true);
                    HideAudioUI();
                    AudioUI[12].SetActive(true);
                    break;
                case 2009:
                    ClickUI[4].SetActive(true);
                    ActiveObjects[3].SetActive(true);
                    ExplainUI[8].SetActive(true);
                    Lights[7].SetActive(true);
                    HideAudioUI();
                    AudioUI[13].SetActive(true);
                    break;
                case 2010:
                    ClickUI[4].SetActive(true);
                    ActiveObjects[3].SetActive(true);
                    ExplainUI[9].SetActive(true);
                    Lights[8].SetActive(true);
                    HideAudioUI();
                    AudioUI[14].SetActive(true);
                    break;
                // Turns off the base light that the reset above turned on, so after HideLights no
                // light in the array is active for this step.
                case 3000:
                    ClickUI[5].SetActive(true);
                    HideAudioUI();
                    AudioUI[1].SetActive(false);
                    AudioUI[0].SetActive(false);
                    AudioUI[2].SetActive(false);
                    AudioUI[3].SetActive(false);
                    AudioUI[4].SetActive(false);
                    Lights[9].SetActive(false);
                    break;
                // Steps 3001 and 3002 differ only in the audio entry they keep: AudioUI[3] here,
                // AudioUI[4] below.
                case 3001:
                    ClickUI[5].SetActive(true);
                    HideAudioUI();
                    AudioUI[3].SetActive(true);
                    AudioUI[0].SetActive(false);
                    AudioUI[1].SetActive(false);
                    AudioUI[2].SetActive(false);
                    AudioUI[4].SetActive(false);
                    break;
                case 3002:
                    ClickUI[5].SetActive(true);
                    HideAudioUI();
                    AudioUI[4].SetActive(true);
                    AudioUI[0].SetActive(false);
                    AudioUI[1].SetActive(false);
                    AudioUI[2].SetActive(false);
                    AudioUI[3].SetActive(false);
                    break;
            }
        }
        /// <summary>
        /// Deactivates every audio entry so each step can then turn on just its own.
        /// </summary>
        void HideAudioUI()
        {
            foreach (GameObject _temp in AudioUI)
            {
                _temp.SetActive(false);
            }
        }
        /// <summary>
        /// activeInHierarchy records false for an entry whose parent is inactive, even if the
        /// entry's own flag is set. Slot i of ClickUIBool always matches ClickUI[i].
        /// </summary>
        void HideClickUI()
        {
            int index = 0;
            foreach (GameObject _temp in ClickUI)
            {
                ClickUIBool[index] = _temp.activeInHierarchy;
                _temp.SetActive(false);
                index++;
            }
        }
        void HideClasses()
        {
            foreach (GameObject _temp in ClassStep)
            {
                _temp.SetActive(false);
            }
        }
        /// <summary>
        /// Hides every explanation panel before a step picks the one it needs.
        /// </summary>
        void HideExplainUI()
        {
            foreach (GameObject _temp in ExplainUI)
            {
                _temp.SetActive(false);
            }
        }
        /// <summary>
        /// Clears all step objects; DoStep may call this twice in one pass.
        /// </summary>
        void HideActiveObjects()
        {
            foreach (GameObject _temp in ActiveObjects)
            {
                _temp.SetActive(false);
            }
        }
        /// <summary>
        /// Turns off every light, including the base light Lights[9].
        /// </summary>
        void HideLights()
        {
            foreach (GameObject _temp in Lights)
            {
                _temp.SetActive(false);
            }
        }
    }
}
