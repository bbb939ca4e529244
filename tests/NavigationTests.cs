/*
 * Drives GlobeNavigationManager with input on an 800 by 600 control, running frames of 16
 * milliseconds each. The tests check the camera's orbit, the wheel zoom limits, and that input is
 * ignored while the mouse is outside the control. They also check the globe projection between
 * planar coordinates, the globe and the screen.
 */
using System;
using System.Windows.Forms;
using Axiom.Core;
using Axiom.Math;
using Engine.Input;
using Engine.Navigation;
using Xunit;
using MouseButtons = System.Windows.Forms.MouseButtons;

namespace Tests
{
    public class NavigationTests
    {
        private const float RADIUS = 2;

        private readonly Control control = new Control { Width = 800, Height = 600 };
        private readonly Camera camera;
        private readonly GlobeNavigationManager navigation;

        public NavigationTests()
        {
            SceneManager scene = new SceneManager();
            camera = scene.CreateCamera("camera");
            // Input reaches the manager only through the InputReader on the control, so each test
            // raises its events on that control.
            navigation = new GlobeNavigationManager(scene, camera, new InputReader(control), control, RADIUS);
        }

        private void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                navigation.Navigate(new FrameEventArgs { TimeSinceLastFrame = 0.016f });
            }
        }

        [Theory]
        [InlineData(Keys.W)]
        [InlineData(Keys.A)]
        public void HoldingAKeyOrbitsTheCameraAtItsDistance(Keys key)
        {
            Frames(1);
            Vector3 start = camera.Position;
            // The tests expect the camera to sit at 2 × RADIUS × zoom scale from the centre. The
            // first frame places it at the outer scale of 4, which gives 2 × 2 × 4 = 16.
            Assert.Equal(RADIUS * 2 * 4, start.Length, 3);

            // Without MouseEnter the manager ignores the keys, as
            // NothingMovesWhileTheMouseIsOutsideTheControl shows.
            Events.Raise(control, "MouseEnter", EventArgs.Empty);
            Events.Key(control, key, true);
            Frames(30);

            Assert.True((camera.Position - start).Length > 0.1f, "moved " + camera.Position);
            Assert.Equal(start.Length, camera.Position.Length, 3);
        }

        [Fact]
        public void TheWheelZoomsWithinTheZoomFactors()
        {
            Events.Raise(control, "MouseEnter", EventArgs.Empty);
            for (int i = 0; i < 100; i++)
            {
                Events.Mouse(control, "MouseWheel", MouseButtons.None, 0, 0, 120);
                Frames(1);
            }
            // A hundred wheel steps in, with one frame after each, must stop at scale 1. That
            // leaves the camera at 2 × RADIUS = 4.
            Assert.Equal(1, navigation.NodeCameraSphere.Scale.x);
            Assert.Equal(RADIUS * 2, camera.Position.Length, 3);

            Frames(50);

            for (int i = 0; i < 100; i++)
            {
                Events.Mouse(control, "MouseWheel", MouseButtons.None, 0, 0, -120);
                Frames(1);
            }
            // Zooming out stops at scale 4, the same scale that gives the starting distance of 16.
            Assert.Equal(4, navigation.NodeCameraSphere.Scale.x);
        }

        [Fact]
        public void NothingMovesWhileTheMouseIsOutsideTheControl()
        {
            Frames(1);
            Vector3 start = camera.Position;
            Events.Raise(control, "MouseEnter", EventArgs.Empty);
            // Entering and then leaving leaves the mouse outside, so the keys and the wheel that
            // follow must not move the camera at all.
            Events.Raise(control, "MouseLeave", EventArgs.Empty);
            Events.Key(control, Keys.W, true);
            Events.Key(control, Keys.Q, true);
            Events.Mouse(control, "MouseWheel", MouseButtons.None, 0, 0, 120);
            Frames(30);

            Assert.Equal(start, camera.Position);
        }

        [Fact]
        public void TheGlobeProjectionRoundTripsOnBothHemispheresAndAtAPole()
        {
            GlobeProjection projection = navigation.Projection;
            // The orbit radii are 1.1 × 2 = 2.2 and 4 × 2 = 8.
            Assert.Equal(new[] { RADIUS * 1.1f, RADIUS * 4 }, new[] { projection.Globe.InnerOrbitRadius, projection.Globe.OuterOrbitRadius });

            // The planar x and y are angles in degrees and z is a height above the globe. The
            // samples cover both signs of y and several heights; for example, (30, 45, 0.5) must
            // land 2 + 0.5 = 2.5 from the centre.
            foreach (Vector3 planar in new[] { new Vector3(30, 45, 0.5f), new Vector3(-120, -60, 0), new Vector3(170, -10, 1) })
            {
                Vector3 globe = projection.ToGlobe(planar);
                Assert.Equal(RADIUS + planar.z, globe.Length, 3);
                Vector3 back = projection.ToPlanar(globe);
                Assert.True((back - planar).Length < 0.01f, planar + " came back as " + back);
            }

            Vector3 pole = projection.ToGlobe(new Vector2(40, 90));
            Assert.True((pole - new Vector3(0, RADIUS, 0)).Length < 0.001f, "north pole at " + pole);
            // Only y is checked on the way back, because at y = 90 the x value does not change the
            // point.
            Assert.Equal(90, projection.ToPlanar(pole).y, 3);
        }

        [Fact]
        public void PointsAreProjectedToWhereTheyAreSeenOnTheScreen()
        {
            Frames(1);
            // After one frame the camera faces the globe centre, so the origin must land in the
            // middle of the screen.
            Vector2 screen = navigation.Projection.ToScreen(Vector3.Zero, camera);
            Assert.Equal(0.5f, screen.x, 5);
            Assert.Equal(0.5f, screen.y, 5);

            Ray ray = camera.GetCameraToViewportRay(0.25f, 0.75f);
            // The point lies 3 × Near = 300 units along the ray through viewport ratios (0.25,
            // 0.75). ToScreen must undo GetCameraToViewportRay and give those same ratios back,
            // with y growing downward.
            screen = navigation.Projection.ToScreen(ray.Origin + ray.Direction * (camera.Near * 3), camera);
            Assert.Equal(0.25f, screen.x, 3);
            Assert.Equal(0.75f, screen.y, 3);
        }
    }
}
