-- The audit database of AuditTrailLib (PostgreSQL): the audit entries, and the mark that a
-- writer moves so that readers see the entries have changed. Dates are UTC.
CREATE TABLE "AuditTrail" (
    "ID"          uuid PRIMARY KEY,
    "EventDate"   timestamp NOT NULL,
    "EventType"   integer NOT NULL,
    "SubType"     integer NOT NULL,
    "StationName" text,
    "UserName"    text,
    "Area"        text,
    "Object"      text,
    "Atom"        text,
    "DValue"      double precision,
    "SValue"      text,
    "Note"        text,
    "Comments"    text,
    "ApprovedBy"  text
);

CREATE TABLE "AuditInformation" (
    "Mark"     uuid PRIMARY KEY,
    "LastDate" timestamp NOT NULL
);

-- The one row of the mark.
INSERT INTO "AuditInformation" ("Mark", "LastDate") VALUES ('00000000-0000-0000-0000-000000000000', '2000-01-01');
