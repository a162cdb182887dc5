/*
 * Tests notification sets and runs end to end against a local SMTP listener: defining, copying and
 * queueing runs with their documents, executing a queued run through ServerPass, previewing, and
 * test sending. SmtpListener accepts connections on a loopback port and records each message's
 * recipients and raw text. PlanRun points the SMTP port configuration at the listener and saves a
 * set, a merge template and a run for the first-aid version. Mail bodies are checked by parsing
 * the raw text back with Aspose.Email and searching the HTML for the merged salutation and
 * training line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DomainModel;
using SkillCon.Example;
using Xunit;
using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel.Tests
{
    public class NotificationTests
    {
        static readonly Guid AdaId = new Guid("b1000000-0000-0000-0000-000000000001");
        static readonly Guid GraceId = new Guid("b1000000-0000-0000-0000-000000000002");
        static readonly Guid BobId = new Guid("b1000000-0000-0000-0000-000000000003");
        static readonly Guid FirstAidId = new Guid("b1000000-0000-0000-0000-000000000021");
        /// <summary>
        /// Merge template: the «...» fields are filled per attendant, and the TableStart/TableEnd
        /// block repeats once per due training version, giving one "due:" line for each.
        /// </summary>
        const string Template = "Dear «Attendant-Salutation» «Attendant-FirstName» «Attendant-LastName»,\n"
            + "«TableStart:TrainingVersions»due: «Training-ID» «Training-Title» («Training-Version»)«TableEnd:TrainingVersions»\n"
            + "«User-Name»\n";

        /// <summary>A tiny SMTP server on a free loopback port that keeps what it receives.</summary>
        sealed class SmtpListener : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, which Port reads back after Start.
            /// </summary>
            readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Each entry pairs one message's recipients with its raw DATA text. Serve adds entries
            /// while holding a lock on the list.
            /// </summary>
            public readonly List<Tuple<string, string>> Received = new List<Tuple<string, string>>();

            public SmtpListener()
            {
                m_Listener.Start();
                // A background thread, so a pending accept does not keep the test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

            void Serve()
            {
                try
                {
                    // Clients are served one after another. The loop ends only when Dispose stops
                    // the listener and AcceptTcpClient throws, which the catches below swallow.
                    while (true)
                    {
                        using (TcpClient client = m_Listener.AcceptTcpClient())
                        using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                        using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                        {
                            // The greeting the client waits for before it sends commands.
                            writer.WriteLine("220 localhost");
                            string to = string.Empty;
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                // Each RCPT address is stripped of spaces and angle brackets and
                                // appended without a separator. One recipient gives its bare
                                // address, while several would run together.
                                if (line.StartsWith("RCPT", StringComparison.OrdinalIgnoreCase))
                                    to += line.Substring(line.IndexOf(':') + 1).Trim(' ', '<', '>');
                                if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                                {
                                    writer.WriteLine("354 go on");
                                    StringBuilder data = new StringBuilder();
                                    // DATA ends at a line holding only a dot. Every other line is
                                    // kept, with CRLF restored.
                                    while ((line = reader.ReadLine()) != ".")
                                        data.Append(line).Append("\r\n");
                                    lock (Received) Received.Add(Tuple.Create(to, data.ToString()));
                                    // Resets the recipients so the next message on the same
                                    // connection starts empty.
                                    to = string.Empty;
                                }
                                else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                                {
                                    writer.WriteLine("221 bye");
                                    break;
                                }
                                // After DATA this acknowledges the stored message. For every other
                                // command except QUIT, it is the generic success reply.
                                writer.WriteLine("250 ok");
                            }
                        }
                    }
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }

            /// <summary>The HTML body of a received message.</summary>
            public static string Body(string message)
            {
                // Loads the raw text as a MIME message to get the decoded HTML body.
                return Aspose.Email.Mail.MailMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes(message))).HtmlBody;
            }

            public void Dispose()
            {
                // Stopping the listener ends Serve's accept loop.
                m_Listener.Stop();
            }
        }

        /// <summary>A set for the first-aid training, its run with the merge template, the SMTP port row pointing at the listener.</summary>
        static NotificationRun PlanRun(DomainModelEntityManager em, SmtpListener smtp, bool toAllWithDueTrainings, params Guid[] receivers)
        {
            // Overwrites the SMTP port configuration row so that mail goes to this listener.
            SysConfig port = em.GetQuery<SysConfig>().Single(c => c.InternalId == GUIDsSetupForDefaultValues.SMTPPortGUID);
            port.Value = smtp.Port.ToString();
            TemplateDefinition template = TemplateDefinition.Create(em, "Due letter", null, null, TemplateType.GetPerAttendantType(em));
            template.SetContents(Encoding.UTF8.GetBytes(Template));
            // toAllWithDueTrainings is passed to the set, and the explicit receivers list may be
            // empty.
            NotificationSet set = NotificationSet.Create(em, toAllWithDueTrainings);
            set.Name = "Safety";
            set.SenderDisplayName = "Training office";
            set.SenderEmailAddress = "training@plant.example";
            foreach (Guid receiver in receivers)
                set.AssignReceiver(em, Find<Person>(em, receiver));
            set.AssignTrainingVersion(em, Find<TrainingVersion>(em, FirstAidId));
            // The run gets its name, subject and template after creation. Everything is saved so
            // that a fresh manager or the server pass can load it.
            NotificationRun run = NotificationRun.Create(em, set, false);
            run.Name = "Kick-off";
            run.Subject = "Your due trainings";
            run.TemplateDefinition = template;
            EntityManagerWrapper.SaveChanges(em);
            return run;
        }

        static T Find<T>(DomainModelEntityManager em, Guid id) where T : BaseEntity
        {
            return BaseEntity.ResolveEntityByGuid<T>(id, em);
        }

        static string TempFile(string name, string text)
        {
            // A new directory per call keeps the files of separate calls apart even when they
            // share a name.
            string dir = Path.Combine(Path.GetTempPath(), "notif-runs", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void NotificationSetAndRunsAreDefinedCopiedAndQueued()
        {
            Db.Reset("NotificationRows.json");
            DomainModelEntityManager em = Db.Login();
            // The warehouse pass runs first. Its CompletedOn is what the pre-calculated receivers
            // report at the end.
            dwProcessCompleted warehouse = ServerPass.RunWarehouse(em, TextWriter.Null);
            Person ada = Find<Person>(em, AdaId);
            NotificationSet set = NotificationSet.Create(em, false);
            set.Name = "Safety";
            RelNotificationSetParty link = set.AssignReceiver(em, ada);
            // Assigning the same receiver twice returns the existing link instead of adding
            // another.
            Assert.Same(link, set.AssignReceiver(em, ada));
            set.AssignTrainingVersion(em, Find<TrainingVersion>(em, FirstAidId));
            NotificationRun run = NotificationRun.Create(em, set, false);
            run.Name = "Kick-off";
            run.Subject = "Your trainings";
            run.RunStatus = (int)NotificationRunStatus.Queued;
            string agenda = TempFile("agenda.txt", "Agenda: first aid");
            // The agenda is attached to the queued run only, so the copy below must bring its own
            // document.
            new NotificationRunDocumentManager(em, run).AttachFileAsDocument("Agenda", null, agenda);
            NotificationRun draft = NotificationRun.Create(em, set, false);
            draft.Name = "Draft";
            draft.Subject = "Later";
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            // CreateFrom copies the stored run in a separate manager.
            NotificationRun copy = NotificationRun.CreateFrom(read, Find<NotificationRun>(read, run.InternalId));
            EntityManagerWrapper.SaveChanges(read);

            DomainModelEntityManager check = Db.Fresh(em);
            NotificationSet stored = NotificationSet.GetNotificationSets(check).Single();
            Assert.Equal(new[] { AdaId }, stored.Receivers.Select(p => p.InternalId));
            Assert.Equal(new[] { FirstAidId }, stored.TrainingVersions.Select(tv => tv.InternalId));
            // Three runs: the queued run, the draft and the copy.
            Assert.Equal(3, stored.Runs.Count);
            // The set's first run is the initial notification, and the later draft is a reminder.
            Assert.Equal((int)NotificationRunType.InitialNotification, Find<NotificationRun>(check, run.InternalId).RunType);
            Assert.Equal((int)NotificationRunType.Reminder, Find<NotificationRun>(check, draft.InternalId).RunType);
            int processed;
            // A reminder may list only each receiver's own due trainings.
            Assert.Throws<ValidationException>(() => Find<NotificationRun>(check, draft.InternalId).ExecuteOneByOne(out processed));
            // The queue holds the queued run and its copy, so the copy kept the Queued status. The
            // draft was never queued.
            Assert.Equal(new[] { copy.InternalId, run.InternalId }.OrderBy(id => id), NotificationRun.GetNotificationOnQueue(check).Select(r => r.InternalId).OrderBy(id => id));
            Document copied = new NotificationRunDocumentManager(check, Find<NotificationRun>(check, copy.InternalId)).GetDocuments().Single();
            // The copy's document holds the same bytes as the attached file.
            Assert.Equal(File.ReadAllBytes(agenda), copied.GetContents());
            // The original run still has exactly one document after the copy.
            Assert.Single(new NotificationRunDocumentManager(check, Find<NotificationRun>(check, run.InternalId)).GetDocuments());

            DateTime calculated;
            Assert.Equal(new[] { AdaId }, stored.GetRelevantReceiversPreCalculated(check, out calculated).Select(p => p.InternalId));
            Assert.Equal(warehouse.CompletedOn, calculated);
        }

        [Fact]
        public void ExecutingARunMailsEachReceiverWithADueTrainingAndLogsIt()
        {
            Db.Reset("NotificationRows.json");
            DomainModelEntityManager em = Db.Login();
            using (SmtpListener smtp = new SmtpListener())
            {
                // With toAllWithDueTrainings true and no explicit receivers, the receivers are
                // found from the due trainings.
                NotificationRun planned = PlanRun(em, smtp, true);
                planned.RunStatus = (int)NotificationRunStatus.Queued;
                EntityManagerWrapper.SaveChanges(em);

                // The start's pass computes the due trainings, then executes the queued run.
                StringWriter pass = new StringWriter();
                ServerPass.RunOnce(pass);
                // Three receivers are processed but only two are mailed; the third has no valid
                // e-mail address.
                Assert.Contains("3 processed, 2 sent.", pass.ToString());

                Assert.Equal(new[] { "ada@plant.example", "grace@plant.example" }, smtp.Received.Select(m => m.Item1).OrderBy(a => a));
                string ada = SmtpListener.Body(smtp.Received.Single(m => m.Item1 == "ada@plant.example").Item2);
                Assert.Contains("Dear Ms Ada Lovelace,", ada);
                Assert.Contains("due: FA-1 First aid (2024)", ada);
                // The subject is checked in the raw message text, not in the decoded body.
                Assert.Contains("Subject: Your due trainings", smtp.Received[0].Item2);

                DomainModelEntityManager read = Db.Fresh(em);
                NotificationRun executed = Find<NotificationRun>(read, planned.InternalId);
                Assert.Equal((int)NotificationRunStatus.Executed, executed.RunStatus);
                // NoOfReceivers is two while the log holds three entries, one per processed
                // receiver.
                Assert.Equal(2, executed.NoOfReceivers);
                // Keying by receiver id also makes ToDictionary throw if a receiver is logged
                // twice.
                var log = executed.LogEntries.ToDictionary(l => l.Reiceiver.InternalId);
                Assert.Equal(3, log.Count);
                Assert.Equal((int)NotificationRunLogEntryTransmissionState.SuccessfulSent, log[AdaId].TransmissionState);
                Assert.Equal("Sent successfully.", log[GraceId].LogText);
                Assert.Equal((int)NotificationRunLogEntryTransmissionState.UnsuccessfulSend, log[BobId].TransmissionState);
                Assert.Equal("Not sent - No valid email available.", log[BobId].LogText);
                // The unsent mail is still generated and stored; it is decoded here with
                // Encoding.Default. All three generated mails exist.
                Assert.Contains("Dear Mr Bob Nomail,", SmtpListener.Body(Encoding.Default.GetString(log[BobId].GeneratedMailAsBinary.Content)));
                Assert.Equal(3, read.GetQuery<GeneratedNotificationEMail>().Count());
            }
        }

        [Fact]
        public void PreviewChangesNothingAndTestSendGoesOnlyToTheTestAddress()
        {
            Db.Reset("NotificationRows.json");
            DomainModelEntityManager em = Db.Login();
            ServerPass.RunWarehouse(em, TextWriter.Null);
            using (SmtpListener smtp = new SmtpListener())
            {
                // Explicit receivers with toAllWithDueTrainings false; this run is never queued.
                NotificationRun planned = PlanRun(em, smtp, false, AdaId, GraceId);

                DomainModelEntityManager server = Db.Fresh(em);
                NotificationRun run = Find<NotificationRun>(server, planned.InternalId);
                // The preview is built through a separate manager, which afterwards still has no
                // changes and has sent no mail.
                EMailPreview preview = run.GetPreviewData(Find<Person>(server, AdaId));
                Assert.Equal(AdaId.ToString(), preview.InternalIDPerson);
                Assert.Contains("Dear Ms Ada Lovelace,", preview.MessageBodyAsHtml);
                Assert.Contains("due: FA-1 First aid (2024)", preview.MessageBodyAsHtml);
                Assert.False(server.HasChanges());
                Assert.Empty(smtp.Received);

                List<string> log = new List<string>();
                // Sends one message to the test address and returns how many were sent; log lines
                // go into the list.
                Assert.Equal(1, run.SendTestTransmissionOneByOne(1, "tester@plant.example", log.Add));
                Assert.Equal(new[] { "tester@plant.example" }, smtp.Received.Select(m => m.Item1));
                Assert.Contains("Dear Ms", SmtpListener.Body(smtp.Received[0].Item2));

                DomainModelEntityManager read = Db.Fresh(em);
                // A test send writes no run log entries, and the run reads back as InProgress.
                Assert.Empty(read.GetQuery<NotificationRunLogEntry>().ToList());
                Assert.Equal((int)NotificationRunStatus.InProgress, Find<NotificationRun>(read, planned.InternalId).RunStatus);
            }
        }

        [Fact]
        public void CopiedRunKeepsItsPlannedTransmission()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            NotificationRun run = NotificationRun.Create(em, NotificationSet.Create(em, false), false);
            run.TransmissionPlanned = new DateTime(2026, 3, 1);

            // CreateFrom works on an unsaved run in the same manager and keeps
            // TransmissionPlanned.
            Assert.Equal(new DateTime(2026, 3, 1), NotificationRun.CreateFrom(em, run).TransmissionPlanned);
        }
    }
}
