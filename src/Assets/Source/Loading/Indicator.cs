/*
 * Drives a looping loading spinner. Each frame, Update copies the isLoadingShown flag onto the
 * anchor object's active state. While the flag is set, updateIndicator rotates the panel and
 * sweeps the image fill from 0 up to 1 and back down, flipping the fill direction at each end. A
 * countdown turns the flag off once loadingScreenDuration seconds have passed, and showLoading can
 * turn it back on.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Source.Utilities;
using Assets.Source.Utilities.EventManager;


namespace Assets.Source.Loading
{
    public class Indicator : MonoBehaviour
    {
        public Image loadingIndicator = null;
        public GameObject anchorIndicator = null;
        public Transform loadingPanel = null;
        private float fillAmount = 0;
        private bool isFilled = false;
        public float loadingScreenDuration = 3f;
        public float fillSpeed = 2f;
        public float rotationSpeed = 30f;

        private bool isLoadingShown = true;

        // Use this for initialization
        public void Start()
        {
            showLoading(true);
        }

        // Update is called once per frame
        public void Update()
        {
            // SetActive is called only when the state differs, so the anchor is toggled once per
            // change rather than every frame.
            if (anchorIndicator.activeSelf != isLoadingShown)
            {
                anchorIndicator.SetActive(isLoadingShown);
            }

            if (isLoadingShown)
            {
                updateIndicator();
            }
        }

        private void updateIndicator()
        {
            loadingPanel.Rotate(new Vector3(0f, 0f, rotationSpeed * Time.deltaTime), Space.Self);

            if (!isFilled)
            {
                fillAmount += Time.deltaTime * fillSpeed;
                loadingIndicator.fillAmount = fillAmount;
                if (fillAmount >= 1f)
                {
                    loadingIndicator.fillClockwise = true;
                    isFilled = true;
                }
            }

            // This is not an else, so on the frame the fill reaches 1 this block also runs and
            // draining starts at once. With fillSpeed 2, a full rise or fall takes about 0.5 s.
            if (isFilled)
            {
                fillAmount -= Time.deltaTime * fillSpeed;
                loadingIndicator.fillAmount = fillAmount;
                if (fillAmount <= 0f)
                {
                    loadingIndicator.fillClockwise = false;
                    isFilled = false;
                }
            }


            loadingScreenDuration -= Time.deltaTime;
            if (loadingScreenDuration <= 0f)
            {
                isLoadingShown = false;
                // The countdown resets to 3 s so that a later showLoading(true) starts a fresh
                // timer.
                loadingScreenDuration = 3f;
            }
        }

        public void showLoading(bool isOn)
        {
            isLoadingShown = isOn;
        }
    }

}
