/*
 * Maps entity classes to database tables for Entity Framework 6 and exposes one DbSet per table as
 * the entry point for queries and saves. A caller creates a context, which resolves its connection
 * string from configuration, reads or changes entities through the sets, and then calls
 * SaveChanges. The first time the context type is used, EF builds the model from the entity
 * classes and applies OnModelCreating. Its fluent rules name the foreign keys EF cannot pair on
 * its own and decide which deletes cascade. EF caches that model and reuses it for every later
 * instance of the context.
 */
namespace DataLayer
{
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Each instance keeps its own change tracker and, as a DbContext, is not thread-safe, so one
    /// instance should serve one unit of work and then be disposed.
    /// </summary>
    public class ModelLabguard : DbContext
    {
        /// <summary>
        /// With the "name=" form, EF looks only for a connection string called ModelLabguard in the
        /// application's configuration and throws if it is missing, instead of falling back to a
        /// database chosen by convention.
        /// </summary>
        public ModelLabguard()
            : base("name=ModelLabguard")
        {
        }

        /// <summary>
        /// The DbContext base constructor assigns every public DbSet property that has a setter, so
        /// none of these is null after construction; being virtual, they can be overridden by a
        /// derived class.
        /// </summary>
        public virtual DbSet<access_levels> access_levels { get; set; }
        public virtual DbSet<acknowledge_comments> acknowledge_comments { get; set; }
        public virtual DbSet<acq_chain_status> acq_chain_status { get; set; }
        public virtual DbSet<acq_chain_values_0> acq_chain_values_0 { get; set; }
        public virtual DbSet<acq_chains> acq_chains { get; set; }
        public virtual DbSet<acq_stations> acq_stations { get; set; }
        public virtual DbSet<actions> actions { get; set; }
        public virtual DbSet<alerts> alerts { get; set; }
        public virtual DbSet<alerts_types> alerts_types { get; set; }
        public virtual DbSet<alt_configs> alt_configs { get; set; }
        public virtual DbSet<audit_trails> audit_trails { get; set; }
        public virtual DbSet<audit_trails_commandid> audit_trails_commandid { get; set; }
        public virtual DbSet<autonom_certificates> autonom_certificates { get; set; }
        public virtual DbSet<autonom_devices> autonom_devices { get; set; }
        public virtual DbSet<autonom_missions> autonom_missions { get; set; }
        public virtual DbSet<calib_certifs> calib_certifs { get; set; }
        public virtual DbSet<calibration_processes> calibration_processes { get; set; }
        public virtual DbSet<cfr21_parameters> cfr21_parameters { get; set; }
        public virtual DbSet<chambers> chambers { get; set; }
        public virtual DbSet<channels> channels { get; set; }
        public virtual DbSet<channels_notes> channels_notes { get; set; }
        public virtual DbSet<channels_on_duty> channels_on_duty { get; set; }
        public virtual DbSet<companies> companies { get; set; }
        public virtual DbSet<configs_web> configs_web { get; set; }
        public virtual DbSet<device_connexions> device_connexions { get; set; }
        public virtual DbSet<device_values> device_values { get; set; }
        public virtual DbSet<devices> devices { get; set; }
        public virtual DbSet<dirty_crcs> dirty_crcs { get; set; }
        public virtual DbSet<duties> duties { get; set; }
        public virtual DbSet<duty_parameters> duty_parameters { get; set; }
        public virtual DbSet<global_watching> global_watching { get; set; }
        public virtual DbSet<groups> groups { get; set; }
        public virtual DbSet<groups_channels> groups_channels { get; set; }
        public virtual DbSet<groups_pictures> groups_pictures { get; set; }
        public virtual DbSet<groups_relays> groups_relays { get; set; }
        public virtual DbSet<history_cfr21_parameters> history_cfr21_parameters { get; set; }
        public virtual DbSet<history_groups> history_groups { get; set; }
        public virtual DbSet<history_lg3_configs> history_lg3_configs { get; set; }
        public virtual DbSet<history_lg3_events> history_lg3_events { get; set; }
        public virtual DbSet<language_files> language_files { get; set; }
        public virtual DbSet<languages> languages { get; set; }
        public virtual DbSet<lg3_actions> lg3_actions { get; set; }
        public virtual DbSet<lg3_configs> lg3_configs { get; set; }
        public virtual DbSet<lg3_devices_product_codes> lg3_devices_product_codes { get; set; }
        public virtual DbSet<lg3_devices_template> lg3_devices_template { get; set; }
        public virtual DbSet<lg3_events> lg3_events { get; set; }
        public virtual DbSet<lg3_firmwares> lg3_firmwares { get; set; }
        public virtual DbSet<lg3_network_structure> lg3_network_structure { get; set; }
        public virtual DbSet<lg3_templates> lg3_templates { get; set; }
        public virtual DbSet<licence_actions> licence_actions { get; set; }
        public virtual DbSet<licence_parameters> licence_parameters { get; set; }
        public virtual DbSet<loaded_products> loaded_products { get; set; }
        public virtual DbSet<loaded_virtual_products> loaded_virtual_products { get; set; }
        public virtual DbSet<logs> logs { get; set; }
        public virtual DbSet<mapping_batches> mapping_batches { get; set; }
        public virtual DbSet<mapping_kit_sensors> mapping_kit_sensors { get; set; }
        public virtual DbSet<mapping_kits> mapping_kits { get; set; }
        public virtual DbSet<mapping_reports> mapping_reports { get; set; }
        public virtual DbSet<modems> modems { get; set; }
        public virtual DbSet<modules> modules { get; set; }
        public virtual DbSet<objects_positions> objects_positions { get; set; }
        public virtual DbSet<passwords> passwords { get; set; }
        public virtual DbSet<plannings> plannings { get; set; }
        public virtual DbSet<positionned_types> positionned_types { get; set; }
        public virtual DbSet<processes_settings> processes_settings { get; set; }
        public virtual DbSet<products> products { get; set; }
        public virtual DbSet<relays> relays { get; set; }
        public virtual DbSet<repeaters> repeaters { get; set; }
        public virtual DbSet<replicated> replicated { get; set; }
        public virtual DbSet<roles> roles { get; set; }
        public virtual DbSet<sensors> sensors { get; set; }
        public virtual DbSet<services_watching> services_watching { get; set; }
        public virtual DbSet<sessions> sessions { get; set; }
        public virtual DbSet<sessions_status> sessions_status { get; set; }
        public virtual DbSet<sms_ack> sms_ack { get; set; }
        public virtual DbSet<teams> teams { get; set; }
        public virtual DbSet<temporary_keys> temporary_keys { get; set; }
        public virtual DbSet<to_replicate> to_replicate { get; set; }
        public virtual DbSet<transferts> transferts { get; set; }
        public virtual DbSet<transmitters> transmitters { get; set; }
        public virtual DbSet<units> units { get; set; }
        public virtual DbSet<user_actions> user_actions { get; set; }
        public virtual DbSet<user_chains> user_chains { get; set; }
        public virtual DbSet<user_status> user_status { get; set; }
        public virtual DbSet<users> users { get; set; }
        public virtual DbSet<users_assignments> users_assignments { get; set; }
        public virtual DbSet<versions> versions { get; set; }
        public virtual DbSet<virtual_products> virtual_products { get; set; }
        public virtual DbSet<vp_functionalities> vp_functionalities { get; set; }
        public virtual DbSet<actions_deleted> actions_deleted { get; set; }

        /// <summary>
        /// Most rules below follow one pattern: the principal's collection, the dependent's
        /// reference back, and for required links an explicit no-cascade, so deleting a principal
        /// that still has dependents fails instead of removing them.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Each user carries a non-nullable access level key; with cascade off, deleting an
            // access level still referenced by any user fails, so those users must be reassigned
            // or removed first.
            modelBuilder.Entity<access_levels>()
                .HasMany(e => e.users)
                .WithRequired(e => e.access_levels)
                .WillCascadeOnDelete(false);

            // Maps origin to a fixed-length character column; such columns pad shorter values with
            // trailing spaces, so a value read back can be longer than the one written and
            // comparisons should allow for that.
            modelBuilder.Entity<acq_chain_values_0>()
                .Property(e => e.origin)
                .IsFixedLength();

            // A calibration certificate cannot exist without its acquisition chain, and a chain
            // with certificates cannot be deleted.
            modelBuilder.Entity<acq_chains>()
                .HasMany(e => e.calib_certifs)
                .WithRequired(e => e.acq_chains)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<alerts_types>()
                .HasMany(e => e.alerts)
                .WithRequired(e => e.alerts_types)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<alt_configs>()
                .HasMany(e => e.transferts)
                .WithRequired(e => e.alt_configs)
                .WillCascadeOnDelete(false);

            // A chamber is principal to two kinds of rows, mapping batches and mapping reports,
            // and both must be cleared before the chamber can be deleted.
            modelBuilder.Entity<chambers>()
                .HasMany(e => e.mapping_batches)
                .WithRequired(e => e.chambers)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<chambers>()
                .HasMany(e => e.mapping_reports)
                .WithRequired(e => e.chambers)
                .WillCascadeOnDelete(false);

            // Notes, on-duty entries and group links all require their channel, and none cascades,
            // so any one of them blocks deleting the channel.
            modelBuilder.Entity<channels>()
                .HasMany(e => e.channels_notes)
                .WithRequired(e => e.channels)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<channels>()
                .HasMany(e => e.channels_on_duty)
                .WithRequired(e => e.channels)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<channels>()
                .HasMany(e => e.groups_channels)
                .WithRequired(e => e.channels)
                .WillCascadeOnDelete(false);

            // channels_on_duty has two separate links to duty_parameters, so each rule pairs one
            // collection with one navigation and names its column; without HasForeignKey EF could
            // not tell which navigation belongs to which key. This one goes through
            // id_channel_on_duty_max. Both keys are optional, so a parameter row may reference
            // neither, one or both entries, and EF's default for optional links does not cascade.
            modelBuilder.Entity<channels_on_duty>()
                .HasMany(e => e.duty_parameters)
                .WithOptional(e => e.channels_on_duty)
                .HasForeignKey(e => e.id_channel_on_duty_max);

            // Second link, through id_channel_on_duty_min, using the names with the 1 suffix;
            // swapping names between these two rules would silently exchange min and max.
            modelBuilder.Entity<channels_on_duty>()
                .HasMany(e => e.duty_parameters1)
                .WithOptional(e => e.channels_on_duty1)
                .HasForeignKey(e => e.id_channel_on_duty_min);

            // A connexion joins two devices through two required keys. For a connexion with parent
            // 5 and child 9, it appears in device 9's device_connexions (via id_device_child) and
            // in device 5's device_connexions1 (via id_device_parent).
            modelBuilder.Entity<devices>()
                .HasMany(e => e.device_connexions)
                .WithRequired(e => e.devices)
                .HasForeignKey(e => e.id_device_child)
                .WillCascadeOnDelete(false);

            // Parent side of the same connexion; with cascade off on both sides, a device cannot
            // be deleted while it is either end of any connexion.
            modelBuilder.Entity<devices>()
                .HasMany(e => e.device_connexions1)
                .WithRequired(e => e.devices1)
                .HasForeignKey(e => e.id_device_parent)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<devices>()
                .HasMany(e => e.groups_relays)
                .WithRequired(e => e.devices)
                .WillCascadeOnDelete(false);

            // Optional but cascading: a picture row may have no group, yet deleting a group
            // deletes every picture pointing at it, and EF also marks those already loaded in the
            // context as deleted.
            modelBuilder.Entity<groups>()
                .HasMany(e => e.groups_pictures)
                .WithOptional(e => e.groups)
                .WillCascadeOnDelete();

            // Same cascade for assignments. Each assignment also requires a role without cascade,
            // so deleting a group removes its assignments, while deleting a role that still has
            // assignments fails.
            modelBuilder.Entity<groups>()
                .HasMany(e => e.users_assignments)
                .WithOptional(e => e.groups)
                .WillCascadeOnDelete();

            // A language can be removed only once no language file and no user references it.
            modelBuilder.Entity<languages>()
                .HasMany(e => e.language_files)
                .WithRequired(e => e.languages)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<languages>()
                .HasMany(e => e.users)
                .WithRequired(e => e.languages)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<mapping_kits>()
                .HasMany(e => e.mapping_kit_sensors)
                .WithRequired(e => e.mapping_kits)
                .WillCascadeOnDelete(false);

            // Modules are principal to alerts, audit trails, language files, logs,
            // services_watching and sessions; all six links are required without cascade, so any
            // remaining row of these blocks deleting the module.
            modelBuilder.Entity<modules>()
                .HasMany(e => e.alerts)
                .WithRequired(e => e.modules)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<modules>()
                .HasMany(e => e.audit_trails)
                .WithRequired(e => e.modules)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<modules>()
                .HasMany(e => e.language_files)
                .WithRequired(e => e.modules)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<modules>()
                .HasMany(e => e.logs)
                .WithRequired(e => e.modules)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<modules>()
                .HasMany(e => e.services_watching)
                .WithRequired(e => e.modules)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<modules>()
                .HasMany(e => e.sessions)
                .WithRequired(e => e.modules)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<positionned_types>()
                .HasMany(e => e.objects_positions)
                .WithRequired(e => e.positionned_types)
                .WillCascadeOnDelete(false);

            // A virtual product requires its product; deleting a product fails while virtual
            // products still point at it.
            modelBuilder.Entity<products>()
                .HasMany(e => e.virtual_products)
                .WithRequired(e => e.products)
                .WillCascadeOnDelete(false);

            // A transmitter has three nullable repeater keys, and each rule pairs one key with its
            // own collection and navigation. A transmitter with id_repeater1 = 4 and id_repeater3
            // = 7 appears in repeater 4's transmitters and in repeater 7's transmitters2.
            modelBuilder.Entity<repeaters>()
                .HasMany(e => e.transmitters)
                .WithOptional(e => e.repeaters)
                .HasForeignKey(e => e.id_repeater1);

            modelBuilder.Entity<repeaters>()
                .HasMany(e => e.transmitters1)
                .WithOptional(e => e.repeaters1)
                .HasForeignKey(e => e.id_repeater2);

            modelBuilder.Entity<repeaters>()
                .HasMany(e => e.transmitters2)
                .WithOptional(e => e.repeaters2)
                .HasForeignKey(e => e.id_repeater3);

            // Global watching rows and user assignments both require a role, so a role in use by
            // either cannot be deleted.
            modelBuilder.Entity<roles>()
                .HasMany(e => e.global_watching)
                .WithRequired(e => e.roles)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<roles>()
                .HasMany(e => e.users_assignments)
                .WithRequired(e => e.roles)
                .WillCascadeOnDelete(false);

            // Sessions require a status row, which cannot be deleted while sessions use it.
            modelBuilder.Entity<sessions_status>()
                .HasMany(e => e.sessions)
                .WithRequired(e => e.sessions_status)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<units>()
                .HasMany(e => e.acq_chains)
                .WithRequired(e => e.units)
                .WillCascadeOnDelete(false);

            // Self-reference: units2 is the source unit named by id_source_unit, and units1 lists
            // the units derived from this one. With cascade on, deleting a source unit deletes the
            // units derived from it, but those units' acq_chains and users are required without
            // cascade, so the delete fails if any derived unit is still in use.
            modelBuilder.Entity<units>()
                .HasMany(e => e.units1)
                .WithOptional(e => e.units2)
                .HasForeignKey(e => e.id_source_unit)
                .WillCascadeOnDelete();

            modelBuilder.Entity<units>()
                .HasMany(e => e.users)
                .WithRequired(e => e.units)
                .WillCascadeOnDelete(false);

            // Self-reference through the nullable id_parent_user: user_chains2 is the parent row
            // and user_chains1 its children. A top-level row has no parent, and removing a parent
            // does not cascade to its children.
            modelBuilder.Entity<user_chains>()
                .HasMany(e => e.user_chains1)
                .WithOptional(e => e.user_chains2)
                .HasForeignKey(e => e.id_parent_user);

            modelBuilder.Entity<user_status>()
                .HasMany(e => e.users)
                .WithRequired(e => e.user_status)
                .WillCascadeOnDelete(false);

            // Users are principal to channels, global watching, passwords, sessions and user
            // chains, none cascading, so deleting a user requires removing all of these first; a
            // user in turn requires an access level, a language, a unit and a status.
            modelBuilder.Entity<users>()
                .HasMany(e => e.channels)
                .WithRequired(e => e.users)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<users>()
                .HasMany(e => e.global_watching)
                .WithRequired(e => e.users)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<users>()
                .HasMany(e => e.passwords)
                .WithRequired(e => e.users)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<users>()
                .HasMany(e => e.sessions)
                .WithRequired(e => e.users)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<users>()
                .HasMany(e => e.user_chains)
                .WithRequired(e => e.users)
                .WillCascadeOnDelete(false);
        }
    }
}
