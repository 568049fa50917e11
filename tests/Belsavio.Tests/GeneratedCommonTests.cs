/*
 * Checks the generated serialization and its supporting types: records and a polymorphic hierarchy
 * round-trip through both JSON and MessagePack, JSON maps snake_case field names, the default
 * error handler recognizes an error reply and gates retries, and a dictionary inventory reports
 * each change. Shape and Circle at the end register their own type info in static constructors,
 * which run once the types are first used, so the round-trip test can serialize a Circle through
 * the Shape type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Api;
using GeneratedCommon.CommonTypes;
using GeneratedCommon.Reflection;
using GeneratedCommon.Rts;
using GeneratedCommon.Rts.Channels;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Binary;
using GeneratedCommon.Serialization.Json;
using WelneLio.Inventories;
using Xunit;

namespace Belsavio.Tests
{
    public class GeneratedCommonTests
    {
        /// <summary>
        /// Each theory case runs once per factory, JSON first, then MessagePack.
        /// </summary>
        public static IEnumerable<object[]> Factories => new[] { new object[] { JsonSerializerFactory.Instance }, new object[] { MessagePackSerializerFactory.Instance } };

        [Theory, MemberData(nameof(Factories))]
        public void RecordsRoundTripThroughEachFormat(ISerializerFactory factory)
        {
            var error = new ApplicationError(ApplicationErrorType.Retry, "busy", null);
            // A null Address and a nested generic Room cover optional and generic fields in one
            // record.
            var value = new JoinResult<BroadcastMessage<ApplicationError>>(5, null, new[] { 1, 2 }, new BroadcastMessage<ApplicationError>(7, error));
            var back = factory.DeserializeFromBytes<JoinResult<BroadcastMessage<ApplicationError>>>(factory.SerializeToBytes(value));
            Assert.Equal((5, (int?)null, (JoinError?)null), (back.RoomId, back.Address, back.Error));
            Assert.Equal(new[] { 1, 2 }, back.Members);
            Assert.Equal((7L, ApplicationErrorType.Retry, "busy", (int?)null), (back.Room.PeerId, back.Room.Message.Type, back.Room.Message.Message, back.Room.Message.MessageCode));

            // A null alpha checks that an optional field stays null through the string form as
            // well as the byte form.
            var color = factory.DeserializeFromString<Color[]>(factory.SerializeToString(new[] { new Color(null, 1, 2, 3) }));
            Assert.Equal((null, 1, 2, 3), (color[0].A, color[0].R, color[0].G, color[0].B));

            // Declared as Shape, so reading it back depends on the registered child type picking
            // Circle.
            Shape shape = factory.DeserializeFromBytes<Shape>(factory.SerializeToBytes(new Circle { Radius = 2.5 }));
            Assert.Equal(2.5, Assert.IsType<Circle>(shape).Radius);
        }

        [Fact]
        public void JsonReadsFieldsByTheirNames()
        {
            // Field names are snake_case in JSON, and type 10 reads as UpdateMaster.
            var error = new JsonSerializerFactory().DeserializeFromString<ApplicationError>("{\"type\":10,\"message\":\"x\",\"message_code\":2}");
            Assert.Equal((ApplicationErrorType.UpdateMaster, "x", (int?)2), (error.Type, error.Message, error.MessageCode));
        }

        [Fact]
        public async Task ErrorHandlerDetectsErrorRepliesAndAsksBeforeRetrying()
        {
            var asked = new List<ConfirmRetryArg>();
            // The callback records each request and allows a retry while RetryCount is below 3: a
            // count of 2 retries, a count of 3 does not.
            var handler = new DefaultApplicationErrorHandler(MessagePackSerializerFactory.Instance, x => { asked.Add(x); return Task.FromResult(x.RetryCount < 3); });
            var stream = new MemoryStream();
            handler.Serialize(new ApplicationError(ApplicationErrorType.Retry, "again"), stream);
            var reply = stream.ToArray();

            Assert.True(handler.HasError(reply));
            // Three zero bytes do not count as an error reply.
            Assert.False(handler.HasError(new byte[] { 0, 0, 0 }));
            var ex = Assert.IsType<GeneratedCommon.Api.ApplicationException>(handler.ToException(reply));
            Assert.Equal((ApplicationErrorType.Retry, "again"), (ex.Type, ex.Message));
            // An error of type Retry counts as a timeout.
            Assert.True(ex.IsTimeout());

            Assert.True(await handler.ConfirmRetryAsync(new ConfirmRetryArg(ex, "url", "m", 2)));
            Assert.False(await handler.ConfirmRetryAsync(new ConfirmRetryArg(ex, "url", "m", 3)));
            Assert.Equal(2, asked.Count);
            // A handler built with nulls declines to retry the same request.
            Assert.False(await new ApplicationErrorHandler(null, null, null).ConfirmRetryAsync(asked[0]));
        }

        [Fact]
        public void InventoryPublishesEachChange()
        {
            var inventory = new DictionaryInventory<IdValue<int>>(true);
            var seen = new List<(InventoryItemChangedAction, int, int?)>();
            // Records each change's action, the new item's value and the first old item's value,
            // or null when there is none.
            inventory.Changed.Subscribe(x => seen.Add((x.Action, x.Item.Value, x.OldItems?.Select(o => (int?)o.Value).FirstOrDefault())));

            inventory.Add(new IdValue<int>(1, 10));
            // Adding id 1 again replaces the item and is reported as Update with old value 10.
            inventory.Add(new IdValue<int>(1, 11));
            // Remove reports the removed item both as the item and as the old item, hence (Remove,
            // 11, 11).
            inventory.Remove(new Identity(1));
            // Reset replaces the whole content, leaving only id 2, hence a count of 1.
            inventory.Reset(new[] { new IdValue<int>(2, 20) });

            Assert.Equal(new[] { (InventoryItemChangedAction.Add, 10, (int?)null), (InventoryItemChangedAction.Update, 11, 10), (InventoryItemChangedAction.Remove, 11, 11) }, seen.Take(3));
            Assert.Equal(InventoryItemChangedAction.Reset, seen[3].Item1);
            Assert.Equal(20, inventory.GetItem(2).Value);
            Assert.Equal(1, inventory.Count);
        }

        public abstract class Shape
        {
            /// <summary>
            /// The base gets type code 1 and lists Circle as its only child.
            /// </summary>
            static Shape() { TypeRepository.Register(typeof(Shape), new MergedBaseTypeInfo(typeof(Shape), new RecordFieldInfo[0], 1, new[] { typeof(Circle) })); }
        }

        public class Circle : Shape, IRecordAccessor
        {
            public double Radius;
            /// <summary>
            /// One double field, named radius at index 0, and a factory the reader uses to build
            /// the instance.
            /// </summary>
            static Circle() { TypeRepository.Register(typeof(Circle), new MergedChildTypeInfo(typeof(Circle), new[] { new RecordFieldInfo(typeof(double), "radius", 0) }, 2, () => new Circle(), 1)); }
            /// <summary>
            /// Circle has one field, so both accessors ignore the index.
            /// </summary>
            object IRecordAccessor.Get(int index) => Radius;
            void IRecordAccessor.Set(int index, object value) => Radius = (double)value;
        }
    }
}
