/*
 * Tests a building's info overlay, the BEUtil object and colour helpers, visitor animation,
 * self-ending effects, JSON reading and writing, and prop trigger zones, each against objects
 * built in code. Overlay and Mesh set up the objects the tests act on. Highlighted reads BEUtil's
 * private static highlight list through reflection, so tests can clear it and check it. That list
 * is static and outlives each test, so the highlight test clears it before it starts.
 */
using System;
using System.Collections;
using System.Reflection;
using BE;
using IO.Swagger.Model;
using RenneVan;
using SelriNex.Unity.Helpers;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// J17 building overlay, J18 BEUtil, J19 visitors and effects, J20 JSON and trigger zones.
    /// </summary>
    public class SceneTests : GameTest
    {
        /// <summary>
        /// Builds a UIInfo with every group and icon it touches, each as its own object, so tests
        /// can read each group's activeSelf directly.
        /// </summary>
        static UIInfo Overlay()
        {
            GameObject l_object = new GameObject("UIInfo");
            // The object is inactive while the component is added and its fields are filled, so
            // UIInfo's Awake and OnEnable run only at the SetActive(true) below, when every
            // reference is already set.
            l_object.SetActive(false);
            UIInfo l_info = l_object.AddComponent<UIInfo>();
            l_info.m_Parent = new GameObject("Parent");
            l_info.m_GroupInfo = new GameObject("Info");
            l_info.m_GroupInfoBubble = new GameObject("InfoBubble");
            l_info.m_GroupProgress = new GameObject("Progress");
            l_info.m_GroupProgressTime = new GameObject("ProgressTime");
            l_info.m_GroupCollect = new GameObject("Collect");
            l_info.m_GroupAccessibility = new GameObject("Accessibility");
            l_info.m_CollectIcon = Part<Image>("CollectIcon");
            l_info.m_MoveIcon = Part<Image>("MoveIcon");
            l_info.m_MoveBG = Part<Image>("MoveBG");
            l_object.SetActive(true);
            return l_info;
        }

        static Renderer Mesh(GameObject i_Parent, string i_Name, Color i_Color)
        {
            Renderer l_renderer = Part<Renderer>(i_Name);
            l_renderer.transform.SetParent(i_Parent.transform);
            // The array is assigned whole because the sharedMaterials getter returns a copy of the
            // array. The Material inside is the same object, so the two writes below change the
            // shared material itself.
            l_renderer.sharedMaterials = new[] { new Material("_Color", "_Tint") };
            l_renderer.sharedMaterials[0].color = i_Color;
            l_renderer.sharedMaterials[0].SetColor("_Tint", i_Color);
            return l_renderer;
        }

        static IList Highlighted()
        {
            // BindingFlags.Static with a null target reads the static field; the cast to IList
            // lets tests count and clear it without knowing its element type.
            return (IList)typeof(BEUtil).GetField("m_Highlighted", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void Overlay_CollectPaysTheStoredHarvestAndHidesTheButton()
        {
            UIInfo l_info = Overlay();
            BaseStructure l_structure = Part<BaseStructure>("Restaurant");
            l_structure.m_UIInfo = l_info;
            l_structure.m_StoredHarvest = 40;
            // The overlay is bound to the building first, so the collect button knows which stored
            // harvest to pay out.
            l_info.OwnerStructure(l_structure);
            l_info.ShowCollect(true, new Sprite());
            Assert.True(l_info.m_GroupCollect.activeSelf);

            l_info.OnButtonCollect();

            // The 40 stored coins move into the score and the building's store drops to 0.
            Assert.Equal((40, 0), (ScoreManager.Instance.GetCoins(), l_structure.m_StoredHarvest));
            Assert.False(l_info.GroupCollect_Shown || l_info.m_GroupCollect.activeSelf);
            Assert.True(AudioManager.Instance.IsPlaying(AudioID_Global.ui_harvest_coin));
        }

        [Fact]
        public void Overlay_InfoAndCollectAreExclusive_BubbleWhileAnotherGroupShows()
        {
            UIInfo l_info = Overlay();
            l_info.ShowInfo(true);
            Assert.True(l_info.m_GroupInfoBubble.activeSelf);
            // With the info group showing, asking for collect is refused: info stays shown and
            // collect stays hidden.
            l_info.ShowCollect(true, null);
            Assert.True(l_info.GroupInfo_Shown && !l_info.GroupCollect_Shown);

            l_info.ShowCollect(false, null);
            // Collect, info and accessibility are all cleared here, so the next ShowInfo finds no
            // other group showing and opens the full info group rather than the bubble.
            l_info.HideInfo();
            l_info.ShowAccessibility(false);
            l_info.ShowInfo(true);
            Assert.True(l_info.m_GroupInfo.activeSelf && !l_info.m_GroupInfoBubble.activeSelf);
        }

        [Fact]
        public void Overlay_TheParentIsOffWhenNothingShows()
        {
            UIInfo l_info = Overlay();
            Assert.True(l_info.m_Parent.activeSelf);
            // Hiding accessibility, the only thing shown after setup, leaves nothing visible, so
            // the parent goes off; showing progression turns it back on.
            l_info.ShowAccessibility(false);
            Assert.False(l_info.m_Parent.activeSelf);
            l_info.ShowProgression(true);
            Assert.True(l_info.m_Parent.activeSelf);
        }

        [Fact]
        public void BEUtil_FindsByPathAndColours()
        {
            GameObject l_root = new GameObject("Root");
            Renderer l_body = Mesh(l_root, "Body", Color.white);
            Renderer l_roof = Mesh(l_body.gameObject, "Roof", Color.white);

            Assert.Same(l_roof.gameObject, BEUtil.GetObject(l_root, "Body/Roof"));
            // An empty path returns the root itself.
            Assert.Same(l_root, BEUtil.GetObject(l_root, ""));
            BEUtil.SetObjectColor(l_roof.gameObject, Color.black);
            BEUtil.SetObjectColor(l_roof.gameObject, "_Tint", new Color(0f, 1f, 0f));
            // SetObjectColor writes to the per-renderer materials, so the instance's red goes to 0
            // and its _Tint green to 1, while the shared material below keeps its white red of 1.
            Assert.Equal((0f, 1f), (l_roof.materials[0].color.r, l_roof.materials[0].GetColor("_Tint").g));
            Assert.Equal(1f, l_roof.sharedMaterials[0].color.r);
        }

        [Fact]
        public void BEUtil_HighlightPulsesGreyMaterialsOnlyAndRestoresThem()
        {
            Highlighted().Clear();
            new GameObject("BEUtil").AddComponent<BEUtil>();
            GameObject l_building = new GameObject("Building");
            Renderer l_grey = Mesh(l_building, "Wall", new Color(0.3f, 0.3f, 0.3f));
            Renderer l_red = Mesh(l_building, "Door", new Color(1f, 0f, 0f));
            Renderer l_grid = Mesh(l_building, "Grid", new Color(0.3f, 0.3f, 0.3f));

            // The second identical call must not add a duplicate, so the list still holds one
            // entry.
            BEUtil.SetHighlight(true, l_building, "_Tint");
            BEUtil.SetHighlight(true, l_building, "_Tint");
            Assert.Single(Highlighted());
            // The grey wall at 0.3 is lifted to 0.5 as soon as highlighting starts.
            Assert.Equal(0.5f, l_grey.materials[0].color.r);
            // Ten frames with a 0.075 step total 0.75, and the wall's green channel is expected at
            // 0.75 to three decimals.
            Frames(10, 0.075f);
            Assert.Equal(0.75f, l_grey.materials[0].color.g, 3);
            // The red door and the Grid renderer keep their colours, although Grid is as grey as
            // the wall.
            Assert.Equal((1f, 0.3f), (l_red.materials[0].color.r, l_grid.materials[0].color.r));

            BEUtil.SetHighlight(false, l_building, "_Tint");
            Frames(5);
            // Five frames after highlighting is switched off, the wall's _Tint blue reads 0.5 and
            // the building has left the list.
            Assert.Equal(0.5f, l_grey.materials[0].GetColor("_Tint").b);
            Assert.Empty(Highlighted());

            // This overload, with the flag and the two colours, also changes the red door: its
            // green goes from 0 to 0.5.
            BEUtil.SetHighlight(true, l_building, "_Tint", true, new Color(0.5f, 0.5f, 0.5f), new Color(0.75f, 0.75f, 0.75f));
            Assert.Equal(0.5f, l_red.materials[0].color.g);
            // Destroying the highlighted building removes its entry within one frame, without a
            // call to SetHighlight(false).
            UnityEngine.Object.Destroy(l_building);
            Frames(1);
            Assert.Empty(Highlighted());
        }

        [Fact]
        public void AnimatedVisitor_ParksWalksOnlyForASpeedAndMirrorsItsPose()
        {
            GameObject l_object = new GameObject("Visitor");
            l_object.SetActive(false);
            l_object.AddComponent<Animator>();
            AnimatedVisitor l_visitor = l_object.AddComponent<AnimatedVisitor>();
            // One transform is shared by five limbs so that only LegR and Body need their own
            // checks below.
            l_visitor.m_Body = l_visitor.m_Head = l_visitor.m_ArmL = l_visitor.m_ArmR = l_visitor.m_LegL = Part<Transform>("Part");
            l_visitor.m_LegR = Part<Transform>("LegR");
            l_object.SetActive(true);
            // On activation the visitor is parked at x = 1000.
            Assert.Equal(1000f, l_object.transform.position.x);

            // A speed of 0 clears the Walk flag; any speed above it, here 0.5, sets it.
            l_visitor.SetAnim(0f);
            Assert.False(l_visitor.m_Animator.GetBool("Walk"));
            l_visitor.SetAnim(0.5f);
            Assert.True(l_visitor.m_Animator.GetBool("Walk"));

            l_visitor.m_LegR.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
            l_visitor.m_Body.localPosition = new Vector3(1f, 2f, 3f);
            Frames(1);
            // One frame later the cached pose fields hold the values just set on the transforms.
            Assert.Equal((l_visitor.m_LegR.localRotation, new Vector3(1f, 2f, 3f)), (l_visitor.m_LegR_Quat, l_visitor.m_Body_Pos));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AutoDestructFX_EndsWithItsLongestParticleSystem(bool i_DestroyObject)
        {
            GameObject l_object = new GameObject("FX");
            AutoDestructFX l_fx = l_object.AddComponent<AutoDestructFX>();
            l_fx.m_DestroyObject = i_DestroyObject;
            // Three child particle systems last 1, 2 and 0.5; the longest, 2, sets when the effect
            // ends.
            foreach (float l_duration in new[] { 1f, 2f, 0.5f })
            {
                ParticleSystem l_particles = Part<ParticleSystem>("Particles");
                l_particles.duration = l_duration;
                l_particles.transform.SetParent(l_object.transform);
            }
            int l_calls = 0;
            l_fx.m_OnDestruction = () => l_calls++;

            // Fifteen frames at 0.1 total 1.5, short of 2, so the callback has not run yet.
            Frames(15, 0.1f);
            Assert.Equal(0, l_calls);
            Until(() => l_calls == 1, 0.1f);
            // When m_DestroyObject is set the object is destroyed, and Unity's overloaded == makes
            // it equal null; otherwise it is only deactivated.
            Assert.True(i_DestroyObject ? l_object == null : !l_object.activeSelf);
            // Five more frames must not fire the callback a second time.
            Frames(5, 0.1f);
            Assert.Equal(1, l_calls);
        }

        [Fact]
        public void JsonHelper_ReadsAndWrites_AndRethrowsAFailureAsAPlainException()
        {
            // parkLevel is nullable, so the test reads .Value and compares it with 4 as a long.
            PublicUser l_user = JsonHelper.getObjectFromJson<PublicUser>("{\"name\":\"Ann\",\"parkLevel\":4}");
            Assert.Equal(("Ann", 4L), (l_user.name, l_user.parkLevel.Value));
            Assert.Contains("\"name\":\"Ann\"", JsonHelper.getJSONFromObject(l_user));
            // The exact type check fails for any subclass, so a parse failure must come back as a
            // bare System.Exception.
            Assert.Equal(typeof(Exception), Assert.ThrowsAny<Exception>(() => JsonHelper.getObjectFromJson<PublicUser>("{not json")).GetType());
        }

        [Fact]
        public void TriggerZone_HandsWhatEntersAndLeavesToItsPropWithItself()
        {
            PropsGeneric l_prop = Part<PropsGeneric>("Hoop");
            PropsGenericTrigger l_zone = Part<PropsGenericTrigger>("Zone");
            l_zone.m_Triggerable = l_prop;
            Collider l_zoneCollider = l_zone.gameObject.AddComponent<Collider>();
            Collider l_animal = Part<Collider>("Animal");

            // Entering puts the animal in the prop's list under this zone's key and plays the
            // obstacle sound.
            Engine.TriggerEnter(l_zoneCollider, l_animal);
            Assert.Equal(new[] { l_animal }, l_prop.m_Inside[l_zone]);
            Assert.True(AudioManager.Instance.IsPlaying(AudioID_Global.sw_obstacle));
            // Leaving empties the list, but the zone's key stays in m_Inside, because the indexer
            // still reads it.
            Engine.TriggerExit(l_zoneCollider, l_animal);
            Assert.Empty(l_prop.m_Inside[l_zone]);
        }
    }
}
