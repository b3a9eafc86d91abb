/*
 * Turns pointer input from a FingerInput into walk commands for the character, and feeding and
 * fashion actions into NurtureSystem state changes. Pointer down or drag starts a walk toward a
 * goal 3 units left or right of the character. Update re-sends that goal each frame while the walk
 * is held. A multi-touch cancels walking until every finger is lifted. Grabbing the fish switches
 * the system to FEED and keeps the fish under the pointer. Releasing it over the character counts
 * as eaten and locks movement through m_FeedLock.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Nurture 
{
    /// <summary>
    /// Controls the input from the user, with inputs as mouse and touch.
    /// </summary>
    public class NurtureController : MonoBehaviour
    {
        public NurtureSystem m_System;
        /// <summary>
        /// The source of the Down, Drag, Press and Up events subscribed in Start; its screen
        /// position also splits left from right in GetGoalPosition.
        /// </summary>
        public FingerInput m_CameraInput;
        /// <summary>
        /// Saved in OnFashionEnter so that OnFashionExit can fade the camera back to it.
        /// </summary>
        private Vector3 m_CameraBeforeFashion;
        /// <summary>
        /// True while a walk is held, making Update re-send the goal every frame.
        /// </summary>
        public bool m_IsMoving;
        /// <summary>
        /// Set while more than one touch is active; it blocks walking until all touches end.
        /// </summary>
        public bool m_CancelMove;
        public PointerEventData m_LastData;
        /// <summary>
        /// Reusable screen point for ScreenToWorldPoint; its z of 3 is the depth in front of the
        /// camera at which the fish is placed.
        /// </summary>
        Vector3 m_Position;
        public bool m_FishTaken;
        /// <summary>
        /// Set when the fish is eaten; movement input is ignored until NurtureSystem clears it when
        /// eating finishes.
        /// </summary>
        public bool m_FeedLock;

        private NurtureFeedingState m_NurtureFeedingState;

        void Awake()
        {
            m_Position = Vector3.zero;
            m_Position.z = 3.0f;
        }

        void Start()
        {
            // Down and Drag both start a move, so dragging onto the input area also begins
            // walking.
            m_CameraInput.Down_Evt  += OnMoveStart;
            m_CameraInput.Drag_Evt  += OnMoveStart;
            m_CameraInput.Press_Evt += OnMoveExecute;
            m_CameraInput.Up_Evt    += OnMoveStop;
        }

        /// <summary>
        /// Unsubscribes the same four handlers so the input object holds no references to a
        /// destroyed controller.
        /// </summary>
        void OnDestroy()
        {
            m_CameraInput.Down_Evt  -= OnMoveStart;
            m_CameraInput.Drag_Evt  -= OnMoveStart;
            m_CameraInput.Press_Evt -= OnMoveExecute;
            m_CameraInput.Up_Evt    -= OnMoveStop;
        }

        void Update()
        {
            // Because the goal is always 3 units from the character's current position, re-sending
            // it each frame keeps the target ahead of the walking character.
            if(m_IsMoving && Input.touchCount <= 1 && !m_CancelMove)
            {
                Vector3 l_goal_position = GetGoalPosition(m_LastData);
                m_System.m_Context.m_Character.OnMoveStart(l_goal_position);
            }

            // Cancellation starts as soon as a second finger touches and ends only once the touch
            // count drops to zero.
            if(Input.touchCount > 1) m_CancelMove = true;
            if(m_CancelMove && Input.touchCount == 0) m_CancelMove = false;
        }

        /// <summary>
        /// Projects the input object to screen space and compares the pointer's X with it. Left of
        /// it gives a goal 3 units left of the character, otherwise 3 units right. For example, if
        /// the object projects to screen X 540 and the pointer is at X 200, the goal is the
        /// character's X − 3. Y and Z are the character's own.
        /// </summary>
        private Vector3 GetGoalPosition(PointerEventData i_Data)
        {
            Vector3 l_character_pos     = m_System.m_Context.m_Character.transform.position;
            Vector3 l_camera_input_pos  = m_CameraInput.transform.position;

            Camera l_Cam = m_System.m_Camera.GetComponent<Camera>();
            Vector3 dir = l_Cam.WorldToScreenPoint(l_camera_input_pos);

            Vector3 l_point2coord = i_Data.position;
            Vector3 l_goal_pos;

            if(l_point2coord.x < dir.x)
            {
                l_goal_pos = new Vector3(l_character_pos.x - 3.0f, l_character_pos.y, l_character_pos.z);
            }
            else
            {
                l_goal_pos = new Vector3(l_character_pos.x + 3.0f, l_character_pos.y, l_character_pos.z);
            }

            if(m_System.m_DepthLock)
            {
                l_goal_pos.y = m_System.m_Context.m_Character.transform.position.y;
                l_goal_pos.z = m_System.m_Context.m_Character.transform.position.z;
            }

            return l_goal_pos;
        }

        private void OnMoveStart(PointerEventData i_Data)
        {
            // With the Unity EventSystem, mouse buttons have negative pointer ids and touches use
            // their finger id. Rejecting ids above 0 therefore lets through the mouse and the
            // first touch only.
            if (i_Data.pointerId > 0 || m_FeedLock)
                return;

            Vector3 l_goal_position = GetGoalPosition(i_Data);

            // A walk starts only when no fish is held, the goal is inside the camera's allowed X
            // range, at most one touch is active and no cancel is pending.
            if(!m_FishTaken && m_System.m_Camera.InOffset(l_goal_position) && Input.touchCount <= 1 && !m_CancelMove)
            {
                m_IsMoving = true;
                m_LastData = i_Data;
                m_System.m_Context.m_Character.OnMoveStart(l_goal_position);
            }
        }

        /// <summary>
        /// Called while the pointer is held; a goal outside the allowed range ends the walk instead
        /// of moving further.
        /// </summary>
        private void OnMoveExecute(PointerEventData i_Data)
        {
            if (i_Data.pointerId > 0 || m_FeedLock)
                return;

            Vector3 l_goal_position = GetGoalPosition(i_Data);

            if(m_System.m_Camera.InOffset(l_goal_position))
            {
                m_System.m_Context.m_Character.OnMoveExecute(l_goal_position);
            }
            else
            {
                OnMoveStop(i_Data);
            }

        }

        /// <summary>
        /// Unlike the other move handlers, this does not check m_FeedLock, so releasing always
        /// clears m_IsMoving.
        /// </summary>
        private void OnMoveStop(PointerEventData i_Data)
        {
            if (i_Data.pointerId > 0)
                return;
            m_IsMoving = false;
        }

        /// <summary>
        /// Only accepted when the character's control is unlocked and the system is IDLE. The
        /// pointer is turned into a world point at depth 3 and given to the feeding state before
        /// FEED is set, so the state can place the fish there.
        /// </summary>
        public void OnFishTaken(PointerEventData i_Data)
        {
            if(!m_System.m_Context.m_Character.LockControl && m_System.m_SM.CurrentState == (int) NurtureSystem.States.IDLE)
            {
                this.m_FishTaken = true;
                Vector3 l_Position = i_Data.position;
                m_Position.x = l_Position.x;
                m_Position.y = l_Position.y;
                Vector3 l_fish_position = m_System.m_Camera.Camera.ScreenToWorldPoint(m_Position);
                ((NurtureFeedingState) m_System.GetState((int) NurtureSystem.States.FEED)).PointerPosition = l_fish_position;

                // The "Eager" animation is only set if the character is idle when the fish is
                // grabbed.
                if(m_System.m_Context.m_Character.m_SM.CurrentState == (int) NurtureCharacter.States.IDLE)
                {
                    m_System.m_Context.m_Character.m_Animator.SetBool("Eager", true);
                }
                m_System.m_SM.SetState((int) NurtureSystem.States.FEED);
                // Cached for OnFishMoving, which updates the fish on every drag.
                m_NurtureFeedingState = (NurtureFeedingState)  m_System.GetState((int) NurtureSystem.States.FEED);
            }
        }

        /// <summary>
        /// Only acts in FEED, so drag events after the fish is released are ignored.
        /// </summary>
        public void OnFishMoving(PointerEventData i_Data)
        {
            if(m_System.m_SM.CurrentState == (int) NurtureSystem.States.FEED)
            {
                Vector3 l_Position = i_Data.position;
                m_Position.x = l_Position.x;
                m_Position.y = l_Position.y;
                Vector3 l_fish_position = m_System.m_Camera.Camera.ScreenToWorldPoint(m_Position);
                m_NurtureFeedingState.PointerPosition = l_fish_position;
            }
        }

        /// <summary>
        /// Losing focus while holding the fish releases it with null data, which counts as not
        /// eaten.
        /// </summary>
        public void OnApplicationFocus(bool i_Focus)
        {
            if(!i_Focus && this.m_FishTaken)
            {
                this.OnFishRelease(null);
            }
        }

        /// <summary>
        /// The fish counts as eaten only if the release raycast hit the character's input object.
        /// That flag is set before FEED is left, so the feeding state's exit handling sees it.
        /// Calls made outside FEED do nothing.
        /// </summary>
        public void OnFishRelease(PointerEventData i_Data)
        {
            if(m_System.m_SM.CurrentState == (int) NurtureSystem.States.FEED)
            {
                if(i_Data != null)
                {
                    if(i_Data.pointerCurrentRaycast.gameObject == m_System.m_Context.m_Character.m_Input.gameObject)
                    {
                        ((NurtureFeedingState) m_System.GetState((int) NurtureSystem.States.FEED)).IsFishEaten = true;
                        this.m_FeedLock = true;
                    }
                }
                m_System.m_SM.SetState((int) NurtureSystem.States.IDLE);
                this.m_FishTaken = false;
            }
        }

        /// <summary>
        /// Projects the animal to screen space, halves the screen coordinates and unprojects them
        /// at depth 3. For example, screen (800, 400) becomes (400, 200). The camera then fades to
        /// that X while keeping its own Y and Z, and the system enters FASHION.
        /// </summary>
        public void OnFashionEnter()
        {
            NurtureCharacter l_Animal = m_System.m_Context.m_Character;
            Vector3 l_animal_position = l_Animal.transform.position;         
            Camera l_Cam = m_System.m_Camera.GetComponent<Camera>();

            m_CameraBeforeFashion = l_Cam.transform.position;

            Vector3 l_screen_position = l_Cam.WorldToScreenPoint(l_animal_position) / 2;
            Vector3 l_world_position = new Vector3(l_screen_position.x, l_screen_position.y, 3.0f);
            Vector3 l_target_position = l_Cam.ScreenToWorldPoint(l_world_position);
            Vector3 l_target_fixed_position = new Vector3(l_target_position.x, l_Cam.transform.position.y, l_Cam.transform.position.z);

            m_System.m_Camera.FadeIn(l_target_fixed_position, (int) NurtureCamera.States.FASHION); // 3 is FASHION
            m_System.m_SM.SetState((int) NurtureSystem.States.FASHION);
        }

        /// <summary>
        /// Fades the camera back to the position saved on entering fashion mode and returns the
        /// system to IDLE.
        /// </summary>
        public void OnFashionExit()
        {
            m_System.m_Camera.FadeIn(m_CameraBeforeFashion, (int) NurtureSystem.States.IDLE);
            m_System.m_SM.SetState((int) NurtureSystem.States.IDLE);
        }

        /// <summary>
        /// Subscribed to the camera's fade-in end. The character's control is unlocked only when
        /// the follow-up state is 0.
        /// </summary>
        public void OnCameraFadeInEnd(int i_NextState)
        {
            if(i_NextState == (int) NurtureSystem.States.IDLE)
            {
                NurtureCharacter l_Animal = m_System.m_Context.m_Character;
                l_Animal.LockControl = false;
            }
        }

    }
}
