/*
 * Checks shared geometry, polyline, interpolation, file-list and about-box code against small
 * cases worked by hand. The polyline test relies on GetIntersectionPoints inserting the crossings
 * into the polyline it is called on, so the later assertions see the longer polyline.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvnoMex
{
    public class CommonsTests
    {
        [Fact]
        public void PlaneEquationOfThreePointsAndOfCollinearPoints()
        {
            // The three unit points lie on the plane x + y + z = 1, for which four ones are
            // expected.
            double[] plane = new Point3L(1, 0, 0).GetPlaneEquation(new Point3L(0, 1, 0), new Point3L(0, 0, 1));
            Assert.Equal(new double[] { 1, 1, 1, 1 }, plane);

            // Three points on one line span no plane, and the expected answer is four zeros rather
            // than an exception.
            double[] none = new Point3L(0, 0, 0).GetPlaneEquation(new Point3L(1, 1, 1), new Point3L(2, 2, 2));
            Assert.Equal(new double[] { 0, 0, 0, 0 }, none);
        }

        [Fact]
        public void SegmentRangeCopyTakesBothEnds()
        {
            SegmentL[] s = new PolylineL(new double[] { 0, 1, 2, 3, 4 }, new double[] { 0, 1, 0, 1, 0 }, 1e-3).SE;
            // Both ends, indices 1 and 2, are kept: the copy holds the segments starting at X 1
            // and X 2, as new objects.
            SegmentL[] copy = SegmentL1D.Copy(s, 1, 2);

            Assert.Equal(2, copy.Length);
            Assert.Equal(new[] { 1.0, 2.0 }, copy.Select(c => c.P1.X));
            Assert.NotSame(s[1], copy[0]);
        }

        [Fact]
        public void PolylineCrossingsAreInsertedOnceAndBoundTheArea()
        {
            PolylineL valley = new PolylineL(new double[] { 0, 2, 4 }, new double[] { 2, 0, 2 }, 1e-3);
            PolylineL level = new PolylineL(new double[] { 0, 4 }, new double[] { 1, 1 }, 1e-3);

            // The level y = 1 meets the valley's sides at X 1 and X 3; passing true inserts them,
            // which is why the valley then has 5 points and 4 segments.
            PointL[] crossings = valley.GetIntersectionPoints(level, true, 1e-3);

            Assert.Equal(new[] { 1.0, 3.0 }, crossings.Select(p => Math.Round(p.X, 9)));
            Assert.Equal(5, valley.nP);
            Assert.Equal(4, valley.SE.Length);
            // The first segment now runs from (0,2) to (1,1), of length √2, so its direction's X
            // is 1/√2, that is √0.5.
            Assert.Equal(Math.Sqrt(0.5), valley.SE[0].V12.X, 9);
            int[] idx = PointL1D.FindPointIndexArray(valley.P, crossings, 1e-3);
            Assert.Equal(new[] { 1, 3 }, idx);
            // Under the valley between the crossings: the level's 2 less the triangle (1,1)-(2,0)-(3,1).
            Assert.Equal(1.0, valley.getAreaY(idx[0], idx[1]), 9);

            // A touch at a vertex, where two segments of each polyline meet, is one point.
            PolylineL bottom = new PolylineL(new double[] { 1, 2, 3 }, new double[] { -1, 0, -1 }, 1e-3);
            // Touching at (2,0), a point the valley already has, adds no point, so nP stays 5.
            Assert.Single(valley.GetIntersectionPoints(bottom, true, 1e-3));
            Assert.Equal(5, valley.nP);
        }

        [Fact]
        public void LinspaceStepsAndResamplingPastTheEnds()
        {
            // Here the second argument is a step: 49 values from 0 by 30 end at 48 × 30 = 1440.
            // With false it is the end, so 3 values run 0, 5, 10.
            Assert.Equal(1440, Math1D.Linspace(0, 30, 49).Last());
            Assert.Equal(Math1D.Linspace(0, 30, 49), Math1D.Linspace(0, 30, 49, true));
            Assert.Equal(new double[] { 0, 5, 10 }, Math1D.Linspace(0, 10, 3, false));

            // Points within 10 before or after the data take the end values (-5 gives 2, 15 gives
            // 4), points farther out give 0 (-20, 30), and 5 interpolates to 3.
            double[] y = Math1D.Resampling(new double[] { 2, 4 }, new double[] { 0, 10 }, new double[] { -20, -5, 5, 15, 30 }, 10, 10);
            Assert.Equal(new double[] { 0, 2, 3, 4, 0 }, y);
        }

        [Fact]
        public void PathListOfAMissingFolderIsEmpty()
        {
            FilePathList list = new FilePathList();
            Assert.Empty(list.updatePathList(Path.Combine(TestFiles.NewFolder(), "missing")));
            Assert.Equal(-1, list.GetIndex(Path.GetTempPath()));
        }

        [Fact]
        public void AboutDialogShowsTheEvaluationVersion()
        {
            Registration registration = new Registration("Generate_ROF");
            // The test expects no full-version code to be found, so the dialog labels the tool an
            // evaluation version.
            registration.VerifyCodeInFile();
            using (FormAbout about = new FormAbout(registration, "Tool to Generate a SWMM5 Runoff from a SWMM5 Input"))
            {
                string[] texts = about.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                Assert.Contains("Generate_ROF", texts);
                Assert.Contains("Evaluation version", texts);
                Assert.False(registration.OkFullFunctionality);
            }
        }
    }
}
