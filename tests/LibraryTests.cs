/*
 * Tests three shared libraries: key-event text, the process-wide ProgressManager singleton, and
 * the marshalling of the text filter's PROPSPEC structure. Because the manager is shared, each
 * progress test clears its tasks first. Test parallelization is disabled for the assembly, so no
 * two tests touch the manager at once.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GarveVik.Shared;
using Quabedor.Shared.Progress;
using QWImport.Readers;
using Xunit;
using Task = Quabedor.Shared.Progress.Task;

namespace Tests
{
    /// <summary>
    /// The libraries the parts carry beside the programs: key text, progress tracking and the text
    /// filter's structures.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void KeyTextIsLowerCaseUnlessShiftIsHeld()
        {
            Assert.Equal("q", Common.ConvertKeyEventArgsToString(new KeyEventArgs(Keys.Q)));
            // Shift turns the letter upper-case; without it the key gives lower case.
            Assert.Equal("Q", Common.ConvertKeyEventArgsToString(new KeyEventArgs(Keys.Q | Keys.Shift)));
        }

        [Fact]
        public void ProgressRunsUntilItsLastTaskIsRemovedAndEstimatesTheRest()
        {
            ProgressManager manager = ProgressManager.GetInstance();
            manager.ClearAllTasks();
            // A placeholder added before any task receives the next task added to the manager.
            TaskPlaceholder slot = new TaskPlaceholder();
            manager.AddTask(slot);
            Task task = new Task("Publishing", 100, 200, null);
            manager.AddTask(task);
            Assert.Same(task, slot.Task);
            Assert.True(manager.IsRunning);
            task.Value = 130;
            // Progress is measured within the task's own range: (130 - 100) / (200 - 100) = 30
            // percent.
            Assert.Equal(30, manager.PercentageCompleted);
            // Lets time pass so the elapsed time used in the estimate below is not zero.
            Thread.Sleep(250);
            manager.RemoveTask(task);
            Assert.Equal(0, manager.CountTask);
            Assert.False(manager.IsRunning);

            // The placeholder still holds a slot after the last task is removed, so a task
            // assigned to it directly feeds the estimate.
            slot.Task = new Task("Checking", 0, 100, null);
            slot.Task.Value = 30;
            // The estimate scales elapsed time by remaining over done: at 30 of 0 to 100, that is
            // elapsed × 70 / 30.
            Assert.Equal(manager.ElapsedTime * 70 / 30, manager.EstimatedRemainingTime);
            slot.Task.Value = 0;
            // With no progress, the estimate is 0 instead of a division by zero.
            Assert.Equal(0, manager.EstimatedRemainingTime);
            manager.ClearAllTasks();
        }

        [Fact]
        public void AbortReachesEveryTaskWhenOneFails()
        {
            ProgressManager manager = ProgressManager.GetInstance();
            manager.ClearAllTasks();
            bool secondAborted = false;
            Task first = new Task("First", 0, 100, delegate { throw new InvalidOperationException(); });
            Task second = new Task("Second", 0, 100, delegate { secondAborted = true; });
            manager.AddTask(first);
            manager.AddTask(second);
            // The first task's abort callback throws, but Abort still reaches the second task.
            manager.Abort();
            Assert.True(secondAborted);
            manager.RemoveTask(first);
            manager.RemoveTask(second);
        }

        [Fact]
        public void AChunksPropertyIdIsReadFromTheFiltersUnion()
        {
            // As a text filter lays it out: ulKind, then propid and lpwstr sharing one pointer-sized slot.
            IntPtr native = Marshal.AllocHGlobal(2 * IntPtr.Size);
            // Zeroing the whole first slot first keeps the upper bytes clear when a pointer is 8
            // bytes.
            Marshal.WriteIntPtr(native, 0, IntPtr.Zero);
            Marshal.WriteInt32(native, 0, 1);
            // 19 goes into the union slot at offset IntPtr.Size; propid reads it as an unsigned
            // 32-bit value.
            Marshal.WriteIntPtr(native, IntPtr.Size, (IntPtr)19);
            PROPSPEC spec = (PROPSPEC)Marshal.PtrToStructure(native, typeof(PROPSPEC));
            Marshal.FreeHGlobal(native);
            Assert.Equal(19u, spec.propid);
        }
    }
}
