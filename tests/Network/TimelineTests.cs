using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Caldazo.Timeline.Api.IntelliBody;
using Caldazo.Timeline.Api.IntelliBody.Events;
using Caldazo.Timeline.Api.Services.Exceptions;
using TimelineApiStub;
using Xunit;

namespace Caldazo.Tests.Network
{
    /// <summary>
    /// The Timeline client (028 over 027) against the Timeline API stand-in, reached through
    /// CALDAZO_TIMELINE_URL.
    /// </summary>
    public class TimelineTests : IDisposable
    {
        private const string Email = "academia@teste.local";
        private const string Password = "senha123";

        private readonly TimelineApiServer _server;

        public TimelineTests()
        {
            // TimelineApiServer takes a port number, so a free one is found by binding to port 0
            // and releasing it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _server = new TimelineApiServer(port);
            _server.Start();
            Environment.SetEnvironmentVariable("CALDAZO_TIMELINE_URL", _server.BaseUrl);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("CALDAZO_TIMELINE_URL", null);
            _server.Dispose();
        }

        /// <summary>
        /// xUnit builds a new instance, and so a new server, for each test. The fixed email
        /// therefore never meets an earlier test's user.
        /// </summary>
        private IntelliBodyClient CreateAndLogin()
        {
            var client = new IntelliBodyClient();
            var created = client.CreateUser(Email, Password, IntelliBodyClient.EntityType.IntellibodyDesktop.TypeName);
            Assert.True(created.Success);
            client.Login(Email, Password, IntelliBodyClient.EntityType.IntellibodyDesktop);
            // The signature returned at creation must be the one the login reports.
            Assert.Equal(created.Sig, client.UserSig);
            return client;
        }

        [Fact]
        public void EventAddedIsReadBackBySyncUntilTheCallbackAcceptsIt()
        {
            var client = CreateAndLogin();
            // A second creation with the same email is refused whatever the password.
            Assert.Equal(UserCreationResult.ResultCodes.UserAlreadyExists, client.CreateUser(Email, "outra").Code);

            // The target is the user's own signature read as a number.
            client.AddChangeExerciseDataEvent(long.Parse(client.UserSig),
                new ExerciseDataModel { LocalId = "42", Weight = "20 kg", LocalSyncExerciseId = 7 }, null);

            var passes = new List<ExerciseDataModel[]>();
            // Refused first (no sync mark is written), accepted second, then nothing is left.
            foreach (bool accept in new[] { false, true, true })
            {
                // The callback runs only when there are events. The refused pass leaves the event
                // unsynced, so the second pass sees it again and the third sees nothing, leaving
                // two passes.
                client.WrapEventsAndSync<ExerciseDataModel>(IntelliBodyClient.EventTypes.ExerciseChangedEvent, events =>
                {
                    passes.Add(events.Select(wrapper => wrapper.Model).ToArray());
                    return accept;
                });
            }

            Assert.Equal(2, passes.Count);
            Assert.All(passes, models =>
            {
                var model = Assert.Single(models);
                Assert.Equal("42", model.LocalId);
                Assert.Equal("20 kg", model.Weight);
                Assert.Equal(7, model.LocalSyncExerciseId);
            });
        }

        [Fact]
        public void SyncWithChildrenEventsReadsTheEventsOfRelatedUsers()
        {
            var gym = CreateAndLogin();
            var pupil = new IntelliBodyClient();
            Assert.True(pupil.CreateUser("aluno@teste.local", Password, IntelliBodyClient.EntityType.User.TypeName).Success);
            pupil.Login("aluno@teste.local", Password, IntelliBodyClient.EntityType.User);
            // The Parent relation is what lets the gym read the pupil's events once the last
            // argument below is true.
            gym.MakeRelationFrom(pupil.UserSig, IntelliBodyClient.RelationTypes.Parent);

            pupil.AddChangeExerciseDataEvent(long.Parse(pupil.UserSig), new ExerciseDataModel { LocalId = "42" }, null);

            var models = new List<ExerciseDataModel>();
            gym.WrapEventsAndSync<ExerciseDataModel>(IntelliBodyClient.EventTypes.ExerciseChangedEvent, events =>
            {
                models.AddRange(events.Select(wrapper => wrapper.Model));
                return true;
            }, null, true);

            Assert.Equal("42", Assert.Single(models).LocalId);
        }

        [Fact]
        public void ServerRefusalsBecomeTheClientsExceptions()
        {
            var client = CreateAndLogin();
            Assert.Throws<InvalidEventTargetException>(() =>
                client.AddChangeExerciseDataEvent(999999, new ExerciseDataModel { LocalId = "1" }, null));

            Assert.Throws<InvalidLoginException>(() =>
                new IntelliBodyClient().Login(Email, "errada", IntelliBodyClient.EntityType.IntellibodyDesktop));
        }
    }
}
