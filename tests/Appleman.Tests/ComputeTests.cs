/*
 * Checks FracTile's pixel computation, its abort flag and its size limits, and that
 * FracTileThreadPool shuts its workers down. Compute builds one fixed 40 by 40 tile and returns
 * its depth per pixel, so the Double and Decimal methods can be compared pixel for pixel. The pool
 * test reads the pool's m_Threads list and each entry's m_Thread through App.Field, then checks
 * those threads after Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace Galdanor.Appleman.Tests
{
    public class ComputeTests
    {
        /// <summary>
        /// Runs the tile synchronously on the calling thread and asserts it finished before handing
        /// back PixelData, laid out row by row with 40 entries per row.
        /// </summary>
        private static int[] Compute(FracTile.ComputeMethod method)
        {
            // Each pixel covers 2.5 / 40 = 0.0625, so pixel (24, 20) maps to -2 + 24 * 0.0625 =
            // -0.5 and -1.25 + 20 * 0.0625 = 0.
            var tile = new FracTile(-2.0, -1.25, 2.5, 2.5, 40, 40);
            tile.MaxDeep = 100;
            tile.Method = method;
            tile.Compute();
            Assert.True(tile.Computed);
            return tile.PixelData;
        }

        [Fact]
        public void DoubleAndDecimalGiveTheSameDepths()
        {
            int[] doubles = Compute(FracTile.ComputeMethod.Double);
            // Assert.Equal on two arrays compares every element, so a single pixel whose depth
            // differs between the two number types fails the test.
            Assert.Equal(doubles, Compute(FracTile.ComputeMethod.Decimal));

            // pixel (24, 20) is c = -0.5 + 0i, inside the set; pixel (0, 0) escapes at once
            Assert.Equal(FracTile.DEEP_EXCEEDS_LIMIT, doubles[20 * 40 + 24]);
            // Index 0 is c = -2 - 1.25i, whose modulus of about 2.36 already exceeds 2 before any
            // iteration.
            Assert.Equal(1, doubles[0]);
        }

        [Fact]
        public void AbortedTilesStayUncomputed()
        {
            var tile = new FracTile(-2.0, -1.25, 2.5, 2.5, 40, 40);
            // The abort comes before Compute, so Compute must notice the flag and leave the tile
            // without a result.
            tile.AbortComputing();
            tile.Compute();
            Assert.False(tile.Computed);
            Assert.Null(tile.PixelData);
        }

        /// <summary>
        /// Every view and save dialog disposes a pool; under Mono a Thread.Abort there could
        /// bring down the whole process.
        /// </summary>
        [Fact]
        public void DisposedPoolsHaveNoThreadsLeft()
        {
            // A hundred rounds make a shutdown race likely to show up at least once.
            for (int round = 0; round < 100; round++)
            {
                var pool = new FracTileThreadPool(2);
                // The Thread objects are collected before Dispose so their state can still be
                // checked afterwards.
                var threads = ((List<FracTileThread>)App.Field(pool, "m_Threads"))
                    .Select(t => (Thread)App.Field(t, "m_Thread")).ToList();
                pool.AddTileToQueue(new FracTile(-2.0, -1.25, 2.5, 2.5, 50, 50));
                pool.StopComputing();
                pool.Dispose();
                // No wait follows Dispose, so every worker must already have ended by the time it
                // returns.
                Assert.All(threads, t => Assert.False(t.IsAlive));
            }
        }

        /// <summary>
        /// Each case lies just outside one end of the range: a width of 0 and a height of 10001.
        /// </summary>
        [Theory]
        [InlineData(0, 10)]
        [InlineData(10, 10001)]
        public void TileSizesOutsideOneToTenThousandAreRefused(int width, int height)
        {
            Assert.ThrowsAny<Exception>(() => new FracTile(0, 0, 1, 1, width, height));
        }
    }
}
