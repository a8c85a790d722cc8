/*
 * Checks the ActiveX wrappers and COM event plumbing for the serial-port control, the button and
 * the flex grid without creating any real control. A wrapper member used before its ActiveX
 * instance exists must throw InvalidActiveXStateException that names the member. A multicaster
 * must forward a COM callback to the wrapper's .NET event, with the wrapper as sender, and copy
 * handler changes to event-arg fields back into its ref parameters. Event providers run against
 * ConnectionPointContainerStub: each += advises one sink on the connection point found by the
 * source interface's GUID, each -= unadvises it, and raising an event by name on the stub returns
 * the argument array after handlers wrote to it.
 */
using System;
using System.Windows.Forms;
using AxMSCommLib;
using AxproChameleonButton;
using Dental.Stubs;
using Xunit;

namespace Dental.Tests
{
    public class InteropTests
    {
        [Fact]
        public void msCommMembersUsedBeforeTheControlIsAttachedNameThemselves()
        {
            AxMSComm comm = new AxMSComm();
            // A freshly constructed AxMSComm has no underlying ActiveX instance, so even a
            // property read fails; the member name must appear in the exception text so the
            // failing call can be found.
            AxHost.InvalidActiveXStateException e = Assert.Throws<AxHost.InvalidActiveXStateException>(() => comm.CommPort);
            Assert.Contains("CommPort", e.ToString());
            // Setters and methods are checked as well as getters, since each wrapper member
            // carries its own guard.
            e = Assert.Throws<AxHost.InvalidActiveXStateException>(() => comm.Settings = "9600,n,8,1");
            Assert.Contains("Settings", e.ToString());
            e = Assert.Throws<AxHost.InvalidActiveXStateException>(() => comm.AboutBox());
            Assert.Contains("AboutBox", e.ToString());
        }

        [Fact]
        public void msCommMulticasterRaisesOnCommWithTheControlAsSender()
        {
            AxMSComm comm = new AxMSComm();
            object sender = null;
            comm.OnComm += delegate(object s, EventArgs e) { sender = s; };
            // The multicaster is what the COM side calls into, so it must raise OnComm on the
            // wrapper it was built with; Assert.Same therefore compares the sender against comm
            // itself.
            new AxMSCommEventMulticaster(comm).OnComm();
            Assert.Same(comm, sender);
        }

        [Fact]
        public void buttonMembersUsedBeforeTheControlIsAttachedNameThemselves()
        {
            AxchameleonButton button = new AxchameleonButton();
            AxHost.InvalidActiveXStateException e = Assert.Throws<AxHost.InvalidActiveXStateException>(() => button.Caption);
            Assert.Contains("Caption", e.ToString());
            e = Assert.Throws<AxHost.InvalidActiveXStateException>(() => button.CtlBackColor = System.Drawing.Color.Red);
            Assert.Contains("CtlBackColor", e.ToString());
            // Ctlget_Font is a method on the wrapper, so its guard is checked separately from the
            // property guards above.
            e = Assert.Throws<AxHost.InvalidActiveXStateException>(() => button.Ctlget_Font());
            Assert.Contains("Ctlget_Font", e.ToString());
        }

        [Fact]
        public void buttonMulticasterHandsHandlerChangesBack()
        {
            AxchameleonButton button = new AxchameleonButton();
            object clickSender = null;
            button.ClickEvent += delegate(object s, EventArgs e) { clickSender = s; };
            // Handlers write into fields of the event-args object, and the multicaster must copy
            // those fields back into its ref arguments for the change to reach the caller.
            button.KeyDownEvent += delegate(object s, __chameleonButton_KeyDownEvent e) { e.keyCode = 0; };
            // Worked case: x comes in as 3 and is doubled to 6, y is overwritten with 7, and shift
            // is not touched, so it stays 1.
            button.MouseUpEvent += delegate(object s, __chameleonButton_MouseUpEvent e) { e.x = e.x * 2; e.y = 7; };
            AxchameleonButtonEventMulticaster multicaster = new AxchameleonButtonEventMulticaster(button);

            multicaster.Click();
            short keyCode = 65, shift = 1;
            // The KeyDown handler turns keyCode 65 into 0; shift is passed by ref but left at 1.
            multicaster.KeyDown(ref keyCode, ref shift);
            short mouseButton = 1;
            float x = 3, y = 4;
            multicaster.MouseUp(ref mouseButton, ref shift, ref x, ref y);
            // No KeyPress handler: the key goes back unchanged.
            short keyAscii = 97;
            multicaster.KeyPress(ref keyAscii);

            Assert.Same(button, clickSender);
            Assert.Equal(0, keyCode);
            Assert.Equal(1, shift);
            Assert.Equal(6f, x);
            Assert.Equal(7f, y);
            Assert.Equal(97, keyAscii);
        }

        [Fact]
        public void msCommProviderAdvisesOneSinkPerHandler()
        {
            ConnectionPointContainerStub control = new ConnectionPointContainerStub();
            // The provider is given the control as its connection point container; it advises a
            // sink only when a handler is added.
            MSCommLib.DMSCommEvents_Event events = new MSCommLib.DMSCommEvents_EventProvider(control);
            int first = 0, second = 0;
            MSCommLib.DMSCommEvents_OnCommEventHandler firstHandler = delegate { first++; };
            // Removing a handler that was never added does nothing.
            events.OnComm -= firstHandler;
            events.OnComm += firstHandler;
            events.OnComm += delegate { second++; };
            // The stub returns the connection point for the source interface's GUID, which is the
            // one the provider advised its sinks on.
            ConnectionPointStub point = control.getConnectionPoint(typeof(MSCommLib.DMSCommEvents).GUID);
            // Two handlers give two sinks, not one sink holding a combined delegate.
            Assert.Equal(2, point.getSinkCount());

            // The first raise reaches both handlers (first 1, second 1); after firstHandler is
            // removed, the second raise reaches only the other one, ending at first 1 and second
            // 2.
            point.raise("OnComm");
            events.OnComm -= firstHandler;
            point.raise("OnComm");

            Assert.Equal(1, point.getSinkCount());
            Assert.Equal(1, first);
            Assert.Equal(2, second);
        }

        [Fact]
        public void buttonProviderDeliversEventsAndHandsByRefValuesBack()
        {
            ConnectionPointContainerStub control = new ConnectionPointContainerStub();
            proChameleonButton.__chameleonButton_Event events = new proChameleonButton.__chameleonButton_EventProvider(control);
            int clicks = 0;
            proChameleonButton.__chameleonButton_ClickEventHandler click = delegate { clicks++; };
            // As with the MSComm provider, removing a handler before it was ever added must be
            // harmless.
            events.Click -= click;
            events.Click += click;
            events.KeyPress += delegate(ref short keyAscii) { keyAscii = 65; };
            ConnectionPointStub point = control.getConnectionPoint(typeof(proChameleonButton.__chameleonButton).GUID);

            // raise returns the arguments after the sinks ran, so the KeyPress handler's 65
            // replaces the 97 passed in.
            object[] args = point.raise("KeyPress", (short)97);
            point.raise("Click");
            events.Click -= click;
            // With the Click handler removed, this raise reaches no handler, so clicks stays 1 and
            // only the KeyPress sink remains.
            point.raise("Click");

            Assert.Equal((short)65, args[0]);
            Assert.Equal(1, clicks);
            Assert.Equal(1, point.getSinkCount());
        }

        [Fact]
        public void flexGridProviderDeliversEventsThroughItsSinks()
        {
            ConnectionPointContainerStub grid = new ConnectionPointContainerStub();
            MSFlexGridLib.DMSFlexGridEvents_Event events = new MSFlexGridLib.DMSFlexGridEvents_EventProvider(grid);
            int rowColChanges = 0;
            MSFlexGridLib.DMSFlexGridEvents_RowColChangeEventHandler rowColChange = delegate { rowColChanges++; };
            events.RowColChange -= rowColChange;
            events.RowColChange += rowColChange;
            // The Compare handler writes the sign of row1 - row2 into the by-ref cmp; for rows 5
            // and 2 that gives 1, which shows up in args[2].
            events.Compare += delegate(int row1, int row2, ref short cmp) { cmp = (short)Math.Sign(row1 - row2); };
            ConnectionPointStub point = grid.getConnectionPoint(typeof(MSFlexGridLib.DMSFlexGridEvents).GUID);

            object[] args = point.raise("Compare", 5, 2, (short)0);
            point.raise("RowColChange");
            events.RowColChange -= rowColChange;
            point.raise("RowColChange");
            // Click has no handler on this provider, so raising it does nothing; the one remaining
            // sink is the Compare handler's.
            point.raise("Click");

            Assert.Equal((short)1, args[2]);
            Assert.Equal(1, rowColChanges);
            Assert.Equal(1, point.getSinkCount());
        }

        [Fact]
        public void flexGridSinkForwardsOnlySetHandlers()
        {
            // The sink helper is used on its own; its delegate fields start unset.
            MSFlexGridLib.DMSFlexGridEvents_SinkHelper sink = new MSFlexGridLib.DMSFlexGridEvents_SinkHelper();
            short cmp = 9;
            // With m_CompareDelegate unset, Compare leaves cmp untouched at 9.
            sink.Compare(1, 2, ref cmp);
            Assert.Equal(9, cmp);

            // The delegate fields are public and assigned directly here, bypassing the provider.
            sink.m_CompareDelegate = delegate(int row1, int row2, ref short result) { result = -1; };
            short keyCode = 13;
            sink.m_KeyDownDelegate = delegate(ref short code, short shift) { code = (short)(code + shift); };
            sink.Compare(1, 2, ref cmp);
            // The KeyDown delegate adds shift to the by-ref code, so 13 + 2 = 15.
            sink.KeyDown(ref keyCode, 2);
            // Scroll has no delegate set, so the call must simply do nothing.
            sink.Scroll();
            Assert.Equal(-1, cmp);
            Assert.Equal(15, keyCode);
        }
    }
}
