/*
 * Builds by hand the nurture scene's object graph, a NurtureSystem with its context, fish and
 * look-at objects, a camera carrying NurtureCamera, and a NurtureController wired to a
 * FingerInput, then runs two frames so the context has a character. Tests feed pointer events to
 * the FingerInput and call the controller's fish and fashion handlers, then run frames and read
 * the state machines of the character, the camera and the system. Taps vary only the screen x: a
 * tap at 1500 sends the animal three units right and one at 100 brings it back to zero, with the
 * camera following in x only.
 */
using Nurture;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// J12 walk with the camera, J13 feeding, J14 fashion mode, on the objects that the nurture
    /// scene holds.
    /// </summary>
    public class NurtureTests : GameTest
    {
        /// <summary>
        /// Shared by every test; the constructor fills them and xUnit runs it anew for each test.
        /// </summary>
        NurtureSystem m_System;
        NurtureController m_Controller;
        FingerInput m_Input;
        NurtureCharacter m_Animal;

        public NurtureTests()
        {
            GameObject l_object = new GameObject("NurtureSystem");
            m_System = l_object.AddComponent<NurtureSystem>();
            m_System.m_Context = l_object.AddComponent<NurtureContext>();
            m_System.m_Fish = new GameObject("Fish");
            m_System.m_FishFX = new GameObject("FishFX");
            m_System.m_ObjectToLook = new GameObject("ObjectToLook");

            GameObject l_camera = new GameObject("Camera");
            // Camera starts at x 0, y 1, z -10; the walk test expects it to return to exactly this
            // y and z while it follows the animal in x.
            l_camera.transform.position = new Vector3(0f, 1f, -10f);
            l_camera.AddComponent<Camera>();
            m_System.m_Camera = l_camera.AddComponent<NurtureCamera>();

            m_Input = new GameObject("CameraInput").AddComponent<FingerInput>();
            m_Controller = new GameObject("Controller").AddComponent<NurtureController>();
            m_Controller.m_System = m_System;
            m_Controller.m_CameraInput = m_Input;
            m_System.m_Controller = m_Controller;

            // The character is taken from the context only after two frames, once the components
            // have started.
            Frames(2);
            m_Animal = m_System.m_Context.m_Character;
        }

        static PointerEventData Pointer(float i_X, GameObject i_Over = null)
        {
            // Y is fixed at 540 so only x chooses the spot; i_Over becomes the raycast target,
            // which feeding uses to tell a drop on the animal from a drop elsewhere.
            return new PointerEventData { position = new Vector2(i_X, 540f), pointerCurrentRaycast = new RaycastResult { gameObject = i_Over } };
        }

        void Tap(float i_X)
        {
            // Down then up at the same x, with no frame between, makes a tap.
            m_Input.OnPointerDown(Pointer(i_X));
            m_Input.OnPointerUp(Pointer(i_X));
        }

        int CameraState { get { return m_System.m_Camera.m_SM.CurrentState; } }

        [Fact]
        public void Walk_APressRightOfTheInputSendsTheAnimalThreeUnitsRight_AndTheCameraFollows()
        {
            Tap(1500f);
            // A tap first puts the camera into DELAY before it starts following.
            Assert.Equal((int) NurtureCamera.States.DELAY, CameraState);

            Until(() => m_Animal.m_SM.CurrentState == (int) NurtureCharacter.States.IDLE);
            // Checked to three decimals: the walk ends three units right of the origin.
            Assert.Equal(3f, m_Animal.transform.position.x, 3);
            Assert.Equal((int) NurtureCamera.States.IDLE, CameraState);
            Assert.True(m_System.m_Camera.transform.position.x > 0f);

            // Waits for the camera to settle over the animal before the tap back to x 0.
            Until(() => m_System.m_Camera.transform.position == new Vector3(m_Animal.transform.position.x, 1f, -10f));
            Tap(100f);
            Until(() => m_Animal.m_SM.CurrentState == (int) NurtureCharacter.States.IDLE);
            Assert.Equal(0f, m_Animal.transform.position.x, 3);
        }

        [Fact]
        public void Walk_AGoalBeyondTheCameraOffsetIsRefused()
        {
            // With a maximum camera offset of 2 the three-unit goal is out of range, so after ten
            // frames the animal is still idle at x 0.
            m_System.m_Camera.m_MaxOffset = 2f;
            Tap(1500f);
            Frames(10);
            Assert.Equal((int) NurtureCharacter.States.IDLE, m_Animal.m_SM.CurrentState);
            Assert.Equal(0f, m_Animal.transform.position.x);
        }

        [Fact]
        public void Walk_ASecondFingerCancelsUntilAllAreLifted()
        {
            // A frame with two touches cancels input, and a tap while one finger is still down is
            // ignored.
            Input.touchCount = 2;
            Frames(1);
            Input.touchCount = 1;
            Tap(1500f);
            Frames(1);
            Assert.Equal((int) NurtureCharacter.States.IDLE, m_Animal.m_SM.CurrentState);

            // Only after a frame with zero touches does a tap start MOVE again, with no frame
            // needed in between.
            Input.touchCount = 0;
            Frames(1);
            Tap(1500f);
            Assert.Equal((int) NurtureCharacter.States.MOVE, m_Animal.m_SM.CurrentState);
        }

        [Fact]
        public void Feed_AFishReleasedOverTheAnimalIsEaten_ThenItWalksAgain()
        {
            // Food 3 and energy 0.5: a fish dropped on the animal costs one food and adds 0.25,
            // giving the pair (2, 0.75) checked below.
            ProfileManager.Instance.Food = 3;
            m_Animal.SeaAnimal.m_Energy = 0.5f;

            m_Controller.OnFishTaken(Pointer(800f));
            Assert.Equal((int) NurtureSystem.States.FEED, m_System.m_SM.CurrentState);
            Assert.True(m_System.m_Fish.activeSelf && m_System.m_FishFX.activeSelf);
            Assert.True(m_Animal.m_Animator.GetBool("Eager"));

            // The animal's input object as raycast target counts as a drop on the animal.
            m_Controller.OnFishRelease(Pointer(960f, m_Animal.m_Input.gameObject));
            Assert.Equal((2, 0.75f), (ProfileManager.Instance.Food, m_Animal.SeaAnimal.m_Energy));
            Assert.Equal((int) NurtureCharacter.States.PREFEED, m_Animal.m_SM.CurrentState);
            // While the animal is in PREFEED a tap does not start a walk.
            Tap(1500f);
            Assert.NotEqual((int) NurtureCharacter.States.MOVE, m_Animal.m_SM.CurrentState);

            // After sixteen frames the fish is hidden; walking comes back only once m_FeedLock
            // clears.
            Frames(16);
            Assert.False(m_System.m_Fish.activeSelf);
            Until(() => !m_Controller.m_FeedLock);
            Tap(1500f);
            Assert.Equal((int) NurtureCharacter.States.MOVE, m_Animal.m_SM.CurrentState);
        }

        [Fact]
        public void Feed_AFishReleasedElsewhereDisappointsAndCostsNothing()
        {
            ProfileManager.Instance.Food = 3;
            m_Controller.OnFishTaken(Pointer(800f));
            // Released with no target: food stays 3, Disapointed is set, the fish is hidden and no
            // feed lock remains.
            m_Controller.OnFishRelease(Pointer(800f));

            Assert.Equal(3, ProfileManager.Instance.Food);
            Assert.True(m_Animal.m_Animator.GetBool("Disapointed"));
            Assert.False(m_System.m_Fish.activeSelf);
            Assert.False(m_Controller.m_FeedLock);
        }

        [Fact]
        public void Feed_AtFullEnergyCostsNoFood_AndNoFishIsTakenWhileControlIsLocked()
        {
            ProfileManager.Instance.Food = 3;
            // At full energy taking the fish shows no effect, and a drop on the animal costs no
            // food yet still enters PREFEED.
            m_Animal.SeaAnimal.m_Energy = 1f;
            m_Controller.OnFishTaken(Pointer(800f));
            Assert.False(m_System.m_FishFX.activeSelf);
            m_Controller.OnFishRelease(Pointer(960f, m_Animal.m_Input.gameObject));
            Assert.Equal(3, ProfileManager.Instance.Food);
            Assert.Equal((int) NurtureCharacter.States.PREFEED, m_Animal.m_SM.CurrentState);

            // With LockControl set, taking a fish leaves the system in IDLE.
            m_Animal.LockControl = true;
            m_Controller.OnFishTaken(Pointer(800f));
            Assert.Equal((int) NurtureSystem.States.IDLE, m_System.m_SM.CurrentState);
        }

        [Fact]
        public void Fashion_LocksControlAndFadesTheCameraThere_ThenBack()
        {
            Camera l_camera = m_System.m_Camera.Camera;
            Vector3 l_before = l_camera.transform.position;
            // The target x is where a ray through half the animal's screen position meets depth 3;
            // the camera is expected to move there in x only, keeping y and z.
            Vector3 l_screen = l_camera.WorldToScreenPoint(m_Animal.transform.position) / 2;
            float l_targetX = l_camera.ScreenToWorldPoint(new Vector3(l_screen.x, l_screen.y, 3f)).x;

            m_Controller.OnFashionEnter();
            Assert.True(m_Animal.LockControl);
            Until(() => CameraState == (int) NurtureCamera.States.FASHION);
            Assert.Equal(new Vector3(l_targetX, l_before.y, l_before.z), l_camera.transform.position);
            // Calling the fashion character's equip callback sets Customize on the animal.
            m_System.m_FashionManager.m_Character.m_OnEquip();
            Assert.True(m_Animal.m_Animator.GetBool("Customize"));

            // Leaving fashion mode returns the camera to its exact start and gives control back.
            m_Controller.OnFashionExit();
            Until(() => CameraState == (int) NurtureCamera.States.IDLE);
            Assert.Equal(l_before, l_camera.transform.position);
            Assert.False(m_Animal.LockControl);
        }

        [Fact]
        public void CameraFadeToIdle_GivesControlBackWhenItEnds()
        {
            m_Animal.LockControl = true;
            // FadeIn with IDLE as end state keeps control locked during the fade and frees it only
            // when the camera reaches the point.
            m_System.m_Camera.FadeIn(new Vector3(1f, 1f, -10f), (int) NurtureCamera.States.IDLE);
            Frames(1);
            Assert.True(m_Animal.LockControl);
            Until(() => !m_Animal.LockControl);
            Assert.Equal(new Vector3(1f, 1f, -10f), m_System.m_Camera.transform.position);
        }
    }
}
