#!/usr/bin/perl
# Starts the slicer the dialogs run as Slic3r/slic3r.pl beside the program: Debian's slic3r, with
# the arguments given here. exec keeps one process, so stopping this one stops the slicing.
exec('/usr/bin/slic3r', @ARGV) or die "slic3r: $!\n";
